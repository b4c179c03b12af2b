// Stand-in for the metadata supplier's extension limits (namespace WSMetadata.Extensions): limits of
// device kinds that the supplier's main tables (WSMetadata.Supplier) leave out. Raw units: flow
// mL/min, temperature degrees C, rate degrees C/min, pressure microbar gauge, volume uL.
using Agilent.Analytical.WS7890.Client;

namespace WSMetadata.Extensions
{
    /// <summary>Limits of the inlet kinds not in the supplier's inlet table.</summary>
    public static class Inlet
    {
        /// <summary>Aux pressure controller channel flow.</summary>
        public static InletMetadataType APC { get; } = Supplier.MakeInlet(100.0, 100.0);
        /// <summary>Lowest inlet temperature with air cooling (about ambient), degrees C.</summary>
        public static double CryoMinAirTemp { get; } = 25.0;
        /// <summary>Purged packed inlet, second kind.</summary>
        public static InletMetadataType PPZ { get; } = Supplier.MakeInlet(200.0, 100.0);
        /// <summary>Programmable temperature vaporizing inlet, second kind.</summary>
        public static InletMetadataType PTV2 { get; } = Supplier.MakeInlet(1250.0, 200.0);
        /// <summary>Triple-quad collision cell gases: helium 0.5 to 4, nitrogen or argon 0.5 to 3.</summary>
        public static InletMetadataType QQQ { get; } = Supplier.MakeInlet(4.0, 3.0, 0.5);
        /// <summary>Split/splitless inlet, second kind.</summary>
        public static InletMetadataType SSZ { get; } = Supplier.MakeInlet(1250.0, 200.0);
    }

    /// <summary>Thermal aux zone limits not in the supplier's table.</summary>
    public static class ThermalAuxZones
    {
        /// <summary>Maximum rate of a zone, degrees C/min.</summary>
        public static double DefaultMaxRate { get; } = 120.0;
        /// <summary>Lowest temperature with CO2 cryo, degrees C.</summary>
        public static double MinimumCO2Cryo { get; } = -40.0;
        /// <summary>Lowest temperature with N2 cryo, degrees C.</summary>
        public static double MinimumN2Cryo { get; } = -80.0;
        /// <summary>Maximum rate of a user-configured zone, degrees C/min.</summary>
        public static double UserConfigurableMaxRate { get; } = 120.0;
        /// <summary>Maximum temperature of a user-configured zone, degrees C.</summary>
        public static double UserConfigurableMaxTemp { get; } = 450.0;
    }

    /// <summary>Column outlet limits.</summary>
    public static class ColumnOutlet
    {
        /// <summary>Outlet pressure range, microbar gauge: from vacuum to one atmosphere above ambient.</summary>
        public static ColumnOutletPressure Pressure { get; } = new ColumnOutletPressure();
    }

    /// <summary>Sampler limits.</summary>
    public static class ALS
    {
        /// <summary>Smallest syringe, uL.</summary>
        public static double SyringVolumeMinimum { get; } = 0.5;
    }

    /// <summary>Thermal conductivity detector limits.</summary>
    public static class TCD
    {
        /// <summary>Makeup flow maximum with hydrogen makeup, mL/min.</summary>
        public static double H2MakeupFlowMaximum { get; } = 18.0;
    }

    /// <summary>A column outlet pressure range.</summary>
    public class ColumnOutletPressure
    {
        /// <summary>Maximum, microbar gauge.</summary>
        public double Maximum { get; } = 1013250.0;
        /// <summary>Minimum, microbar gauge (vacuum).</summary>
        public double Minimum { get; } = -1013250.0;
    }
}
