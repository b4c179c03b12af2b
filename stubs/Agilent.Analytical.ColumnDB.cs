// Stand-in for the column database (Agilent.Analytical.ColumnDB): column description records and
// the name helpers. Lengths, diameters and film thicknesses are in m, as in the contract.
using System;
using Agilent.Analytical.WS7890.Client;

namespace Agilent.Analytical.ColumnDB
{
    /// <summary>A column as the column database describes it.</summary>
    public class ColumnDescriptionEx
    {
        /// <summary>Creates a description with one empty record per additional segment.</summary>
        public ColumnDescriptionEx()
        {
            AuxSegments = ColumnSegmentDescription.NewSet();
        }

        /// <summary>Additional segments, indexed by ColumnSegmentDescription.EId.</summary>
        public ColumnSegmentDescription[] AuxSegments { get; set; }

        /// <summary>Calibrated diameter, m.</summary>
        public double CalculatedDiameter { get; set; }

        /// <summary>Calibrated length, m.</summary>
        public double CalculatedLength { get; set; }

        /// <summary>When the column was calibrated.</summary>
        public DateTime CalibrationDateTime { get; set; }

        /// <summary>What the calibration covers.</summary>
        public CalibrationModeID CalibrationMode { get; set; }

        /// <summary>Maximum temperature, degrees C.</summary>
        public double ColumnMaxTemp { get; set; }

        /// <summary>Film thickness, m.</summary>
        public double FilmThickness { get; set; }

        /// <summary>Zone heater index of the heater that heats the column.</summary>
        public int HeaterID { get; set; }

        /// <summary>Inlet connection (PneumaticConnectionEnum value).</summary>
        public int InletConnection { get; set; }

        /// <summary>True when the column has additional segments.</summary>
        public bool IsComposite { get; set; }

        /// <summary>Combined name (see ColumnDescription.FormCombinedName).</summary>
        public string Name { get; set; }

        /// <summary>Nominal diameter, m.</summary>
        public double NominalDiameter { get; set; }

        /// <summary>Nominal length, m.</summary>
        public double NominalLength { get; set; }

        /// <summary>Outlet connection (PneumaticConnectionEnum value).</summary>
        public int OutletConnection { get; set; }

        /// <summary>True when the column is installed.</summary>
        public bool Present { get; set; }

        /// <summary>Serial number.</summary>
        public string SerialNumber { get; set; }

        /// <summary>Column type (phase) text.</summary>
        public string Type { get; set; }
    }

    /// <summary>One additional segment of a compound column.</summary>
    public class ColumnSegmentDescription
    {
        /// <summary>Segment slots.</summary>
        public enum EId
        {
            Segment0 = 0,
            Segment1 = 1,
            Segment2 = 2,
        }

        /// <summary>Film thickness, m.</summary>
        public double FilmThickness { get; set; }

        /// <summary>Zone heater index of the heater that heats the segment.</summary>
        public int HeaterId { get; set; }

        /// <summary>Nominal diameter, m.</summary>
        public double NominalDiameter { get; set; }

        /// <summary>Nominal length, m.</summary>
        public double NominalLength { get; set; }

        /// <summary>Sets length, diameter, film thickness (m) and heater index.</summary>
        public void SetParameters(double length, double diameter, double filmThickness, int heaterId)
        {
            NominalLength = length;
            NominalDiameter = diameter;
            FilmThickness = filmThickness;
            HeaterId = heaterId;
        }

        /// <summary>One empty record per EId slot.</summary>
        internal static ColumnSegmentDescription[] NewSet()
        {
            int count = Enum.GetValues(typeof(EId)).Length;
            ColumnSegmentDescription[] set = new ColumnSegmentDescription[count];
            for (int i = 0; i < count; i++)
            {
                set[i] = new ColumnSegmentDescription();
            }
            return set;
        }
    }

    /// <summary>Column name helpers: a name is "manufacturer part-number", split at the last space.</summary>
    public static class ColumnDescription
    {
        private const char Separator = ' ';

        /// <summary>Joins manufacturer and part number into one name; the inverse of SplitName.</summary>
        public static string FormCombinedName(string manufacturer, string partNumber)
        {
            string maker = (manufacturer ?? string.Empty).Trim();
            string part = (partNumber ?? string.Empty).Trim();
            if (maker.Length == 0)
            {
                return part;
            }
            if (part.Length == 0)
            {
                return maker;
            }
            return maker + Separator + part;
        }

        /// <summary>
        /// Splits a name into manufacturer (before the last space) and part number (after it).
        /// A name with no space is all part number.
        /// </summary>
        public static void SplitName(string name, out string manufacturer, out string partNumber)
        {
            string text = (name ?? string.Empty).Trim();
            int at = text.LastIndexOf(Separator);
            if (at < 0)
            {
                manufacturer = string.Empty;
                partNumber = text;
                return;
            }
            manufacturer = text.Substring(0, at).Trim();
            partNumber = text.Substring(at + 1).Trim();
        }
    }
}
