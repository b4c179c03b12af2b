// Stand-in for the consumables and column database (Agilent.Analytical.AgGCDB): syringe, liner
// and column records and their description text.
using System;
using System.Globalization;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.ColumnDB;

namespace Agilent.Analytical.AgGCDB
{
    /// <summary>A syringe from the consumables database.</summary>
    public class Syringe
    {
        /// <summary>Database id; 0 or less when not from the database.</summary>
        public int Id { get; set; }

        /// <summary>Part number.</summary>
        public string PartNumber { get; set; }

        /// <summary>Volume, uL.</summary>
        public int Volume { get; set; }
    }

    /// <summary>An inlet liner from the consumables database.</summary>
    public class Liner
    {
        /// <summary>Database id; 0 or less when not from the database.</summary>
        public int Id { get; set; }

        /// <summary>Part number.</summary>
        public string PartNumber { get; set; }

        /// <summary>Liner description (e.g. "Split, ultra inert, glass wool").</summary>
        public string Description { get; set; }
    }

    /// <summary>A column record of the database.</summary>
    public class ColumnEx
    {
        /// <summary>Creates a record with one empty entry per additional segment.</summary>
        public ColumnEx()
        {
            AuxSegments = ColumnSegmentDescription.NewSet();
        }

        /// <summary>Calibrated diameter, m.</summary>
        public double ActualDiameter { get; set; }

        /// <summary>Calibrated length, m.</summary>
        public double ActualLength { get; set; }

        /// <summary>Additional segments, indexed by ColumnSegmentDescription.EId.</summary>
        public ColumnSegmentDescription[] AuxSegments { get; set; }

        /// <summary>When the column was calibrated.</summary>
        public DateTime CalibrationDateTime { get; set; }

        /// <summary>What the calibration covers.</summary>
        public CalibrationModeID CalibrationMode { get; set; }

        /// <summary>Description (column type) text.</summary>
        public string Description { get; set; }

        /// <summary>Film thickness, m.</summary>
        public double FilmThickness { get; set; }

        /// <summary>Serial number of the GC the column is installed in.</summary>
        public string GCSerialNumber { get; set; }

        /// <summary>Zone heater index of the heater that heats the column.</summary>
        public int HeaterID { get; set; }

        /// <summary>Inlet connection (PneumaticConnectionEnum value).</summary>
        public int InletConnection { get; set; }

        /// <summary>True when the column has additional segments.</summary>
        public bool IsComposite { get; set; }

        /// <summary>True when the record is locked.</summary>
        public bool Locked { get; set; }

        /// <summary>Manufacturer.</summary>
        public string Manufacturer { get; set; }

        /// <summary>Maximum temperature, degrees C.</summary>
        public double MaxTemp { get; set; }

        /// <summary>Minimum temperature, degrees C.</summary>
        public int MinTemp { get; set; }

        /// <summary>Nominal diameter, m.</summary>
        public double NominalDiameter { get; set; }

        /// <summary>Nominal length, m.</summary>
        public double NominalLength { get; set; }

        /// <summary>Outlet connection (PneumaticConnectionEnum value).</summary>
        public int OutletConnection { get; set; }

        /// <summary>Part number.</summary>
        public string PartNumber { get; set; }

        /// <summary>Programmed maximum temperature, degrees C.</summary>
        public double ProgMaxTemp { get; set; }

        /// <summary>Serial number.</summary>
        public string SerialNumber { get; set; }
    }

    /// <summary>Database helpers.</summary>
    public static class DBAccess
    {
        /// <summary>
        /// Description of a syringe: "part-number: N uL syringe", or without the part number and
        /// colon when there is none.
        /// </summary>
        public static string Describe(Syringe syringe)
        {
            if (syringe == null)
            {
                return string.Empty;
            }
            string text = string.Format(CultureInfo.InvariantCulture, "{0} \u00b5L syringe", syringe.Volume);
            return WithPartNumber(syringe.PartNumber, text);
        }

        /// <summary>
        /// Description of a liner: "part-number: description", or without the part number and
        /// colon when there is none.
        /// </summary>
        public static string Describe(Liner liner)
        {
            if (liner == null)
            {
                return string.Empty;
            }
            string text = string.IsNullOrEmpty(liner.Description) ? "Liner" : liner.Description;
            return WithPartNumber(liner.PartNumber, text);
        }

        private static string WithPartNumber(string partNumber, string text)
        {
            if (string.IsNullOrEmpty(partNumber))
            {
                return text;
            }
            return partNumber + ": " + text;
        }
    }
}
