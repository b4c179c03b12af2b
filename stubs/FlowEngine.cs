// Stand-in for the shared flow library's capillary-column gas flow physics
// (Agilent.Analytical.UIShared.FlowEngine): compressible (Hagen-Poiseuille) flow of an ideal gas
// through a round tube, with the James-Martin average velocity and holdup time, gas viscosity by
// temperature (Sutherland fit per gas), compound (series) columns and the inverse solvers.
//
// Raw units in every call: pressures microbar gauge (relative to PNTP, so 0 is one standard
// atmosphere and -PNTP is vacuum), temperatures degrees C, lengths, diameters and film thickness
// in m, flow mL/min at NTP (PNTP, 25 degrees C), velocity cm/s, holdup minutes.
using System;
using Agilent.Analytical.WS7890.Client;

namespace Agilent.Analytical.UIShared
{
    /// <summary>
    /// Carrier gases. The values equal the contract's GasID numbers, so the two enums convert by
    /// value as well as through FlowEngine.UIWSGas.
    /// </summary>
    public enum GasType
    {
        /// <summary>No gas chosen; flows cannot be computed (NaN).</summary>
        UNSELECTED = (int)GasID.None,
        HELIUM = (int)GasID.Helium,
        HYDROGEN = (int)GasID.Hydrogen,
        NITROGEN = (int)GasID.Nitrogen,
        ARGON = (int)GasID.AR,
        ARGON_METHANE = (int)GasID.ArgonMethane,
        AIR = (int)GasID.Air,
    }

    /// <summary>
    /// Capillary column flow calculations. See the file header for the raw units.
    /// </summary>
    public static class FlowEngine
    {
        /// <summary>Normal pressure, raw microbar absolute (one standard atmosphere).</summary>
        public const double PNTP = 1013250.0;

        private const double TNTP = 298.15;                 // K, normal temperature for flows
        private const double ZeroCelsius = 273.15;          // K
        private const double MicroBarToPascal = 0.1;
        private const double FlowToRaw = 1.0e6 * 60.0;      // m3/s -> mL/min
        private const double MetersToCentimeters = 100.0;
        private const double MinutesToSeconds = 60.0;
        private const int MaxIterations = 400;

        /// <summary>One piece of a compound column (segments in series).</summary>
        public struct COPP
        {
            /// <summary>Inner diameter, m.</summary>
            public double D { get; set; }

            /// <summary>Gas in the piece (the solvers use the carrier given to them).</summary>
            public GasType gas { get; set; }

            /// <summary>Length, m.</summary>
            public double L { get; set; }

            /// <summary>Film thickness, m.</summary>
            public double t { get; set; }

            /// <summary>Temperature, degrees C.</summary>
            public double T { get; set; }
        }

        // Physical description of one tube: SI units throughout.
        private struct Tube
        {
            public double Length;       // m
            public double Radius;       // m, open bore (diameter less twice the film)
            public double Kelvin;       // K
            public double Viscosity;    // Pa s

            // Pin^2 - Pout^2 (Pa^2) = Resistance * flow (m3/s at NTP).
            public double Resistance
            {
                get
                {
                    double r2 = Radius * Radius;
                    return 16.0 * Viscosity * Length * PNTP * MicroBarToPascal * Kelvin / (Math.PI * r2 * r2 * TNTP);
                }
            }
        }

        #region Gas
        /// <summary>Contract gas for a carrier gas.</summary>
        public static GasID UIWSGas(GasType gas)
        {
            if (gas == GasType.HELIUM) return GasID.Helium;
            if (gas == GasType.HYDROGEN) return GasID.Hydrogen;
            if (gas == GasType.NITROGEN) return GasID.Nitrogen;
            if (gas == GasType.ARGON) return GasID.AR;
            if (gas == GasType.ARGON_METHANE) return GasID.ArgonMethane;
            if (gas == GasType.AIR) return GasID.Air;
            return GasID.None;
        }

        /// <summary>Carrier gas for a contract gas (every spelling of one gas gives the same).</summary>
        public static GasType UIWSGas(GasID gas)
        {
            if (gas == GasID.Helium || gas == GasID.HE || gas == GasID.Gs_Helium || gas == GasID.HP_Helium)
                return GasType.HELIUM;
            if (gas == GasID.Hydrogen || gas == GasID.H2 || gas == GasID.Gs_Hydrogen)
                return GasType.HYDROGEN;
            if (gas == GasID.Nitrogen || gas == GasID.N2 || gas == GasID.Gs_Nitrogen)
                return GasType.NITROGEN;
            if (gas == GasID.AR)
                return GasType.ARGON;
            if (gas == GasID.ArgonMethane)
                return GasType.ARGON_METHANE;
            if (gas == GasID.Air || gas == GasID.Gs_Air)
                return GasType.AIR;
            return GasType.UNSELECTED;
        }

        // Dynamic viscosity (Pa s) by Sutherland's law: mu = mu0 (T0 + C)/(T + C) (T/T0)^1.5.
        private static double Viscosity(GasType gas, double kelvin)
        {
            double mu0;     // Pa s at T0
            double t0;      // K
            double c;       // Sutherland constant, K
            if (gas == GasType.HELIUM) { mu0 = 19.85e-6; t0 = 298.15; c = 79.4; }
            else if (gas == GasType.HYDROGEN) { mu0 = 8.90e-6; t0 = 298.15; c = 72.0; }
            else if (gas == GasType.NITROGEN) { mu0 = 17.81e-6; t0 = 300.55; c = 111.0; }
            else if (gas == GasType.ARGON) { mu0 = 22.60e-6; t0 = 298.15; c = 144.0; }
            else if (gas == GasType.ARGON_METHANE) { mu0 = 21.90e-6; t0 = 298.15; c = 150.0; }   // 95:5
            else if (gas == GasType.AIR) { mu0 = 18.27e-6; t0 = 291.15; c = 120.0; }
            else return double.NaN;
            return mu0 * (t0 + c) / (kelvin + c) * Math.Pow(kelvin / t0, 1.5);
        }
        #endregion

        #region Raw to physical
        // Raw gauge pressure to absolute Pa; below vacuum is not physical.
        private static double AbsolutePressure(double raw)
        {
            double pa = (raw + PNTP) * MicroBarToPascal;
            if (pa < 0.0 || double.IsNaN(pa))
            {
                throw new ArithmeticException("Pressure below vacuum: " + raw);
            }
            return pa;
        }

        private static double RawPressure(double absolutePa)
        {
            return absolutePa / MicroBarToPascal - PNTP;
        }

        private static double Kelvin(double celsius)
        {
            double k = celsius + ZeroCelsius;
            if (!(k > 0.0))
            {
                throw new ArithmeticException("Temperature below absolute zero: " + celsius);
            }
            return k;
        }

        // Builds the tube; throws ArithmeticException for dimensions no tube can have.
        private static Tube RawToPhysical(double temperature, double length, double diameter, double film, GasType gas)
        {
            double bore = diameter - 2.0 * film;
            if (!(length > 0.0) || !(bore > 0.0))
            {
                throw new ArithmeticException("Column dimensions out of range: L=" + length + " D=" + diameter + " t=" + film);
            }
            Tube tube = new Tube();
            tube.Length = length;
            tube.Radius = bore / 2.0;
            tube.Kelvin = Kelvin(temperature);
            tube.Viscosity = Viscosity(gas, tube.Kelvin);
            return tube;
        }
        #endregion

        #region Single tube physics (SI)
        // Flow, m3/s at NTP; negative when the gas runs from outlet to inlet.
        private static double TubeFlow(Tube tube, double pin, double pout)
        {
            return (pin * pin - pout * pout) / tube.Resistance;
        }

        // Holdup time, s: t = 32 eta L^2 (Pi^3 - Po^3) / (3 r^2 (Pi^2 - Po^2)^2). Infinite for no flow.
        private static double TubeHoldup(Tube tube, double pin, double pout)
        {
            double dp2 = pin * pin - pout * pout;
            if (dp2 == 0.0)
            {
                return double.PositiveInfinity;
            }
            double dp3 = pin * pin * pin - pout * pout * pout;
            return 32.0 * tube.Viscosity * tube.Length * tube.Length * dp3 /
                   (3.0 * tube.Radius * tube.Radius * dp2 * dp2);
        }

        // Average linear velocity (length over holdup), m/s; 0 for no flow.
        private static double TubeVelocity(Tube tube, double pin, double pout)
        {
            double dp2 = pin * pin - pout * pout;
            if (dp2 == 0.0)
            {
                return 0.0;
            }
            double dp3 = pin * pin * pin - pout * pout * pout;
            return 3.0 * tube.Radius * tube.Radius * dp2 * dp2 / (32.0 * tube.Viscosity * tube.Length * dp3);
        }

        // Inlet pressure (absolute Pa) giving a flow (m3/s at NTP); NaN when a reverse flow would
        // need an inlet below vacuum.
        private static double TubeInlet(double resistance, double flow, double pout)
        {
            double pin2 = pout * pout + resistance * flow;
            if (pin2 < 0.0)
            {
                // Rounding at exactly vacuum is still vacuum.
                return pin2 > -1.0e-12 * pout * pout ? 0.0 : double.NaN;
            }
            return Math.Sqrt(pin2);
        }

        // Bisection for an increasing function f on [lo, hi] (hi grows while f(hi) < target).
        // Returns NaN when target lies below f(lo) or f is NaN.
        private static double SolveIncreasing(Func<double, double> f, double target, double lo, double hi)
        {
            double flo = f(lo);
            if (double.IsNaN(flo) || double.IsNaN(target) || target < flo)
            {
                return double.NaN;
            }
            int grow = 0;
            while (f(hi) < target)
            {
                lo = hi;
                hi *= 2.0;
                if (++grow > 2000 || double.IsInfinity(hi))
                {
                    return double.NaN;
                }
            }
            for (int i = 0; i < MaxIterations; i++)
            {
                double mid = 0.5 * (lo + hi);
                if (mid <= lo || mid >= hi)
                {
                    break;
                }
                if (f(mid) < target)
                {
                    lo = mid;
                }
                else
                {
                    hi = mid;
                }
            }
            return 0.5 * (lo + hi);
        }

        // Inlet pressure (absolute Pa) for a value of an increasing function of the inlet pressure
        // that is 0 at pin = pout (velocity, or minus the reciprocal holdup).
        private static double InletFor(Func<double, double> f, double target, double pout)
        {
            if (target == 0.0)
            {
                return pout;
            }
            if (target > 0.0)
            {
                return SolveIncreasing(f, target, pout, pout + Math.Max(pout, 1000.0));
            }
            // Reverse flow: the inlet lies between vacuum and the outlet.
            return SolveIncreasing(f, target, 0.0, pout);
        }
        #endregion

        #region Single column
        /// <summary>
        /// Column flow (mL/min at NTP) from inlet pressure pin and outlet pressure pout (raw gauge),
        /// temperature (degrees C), length L, diameter D and film thickness (m).
        /// </summary>
        public static double ColumnFlow(double pin, double pout, double temperature, double L, double D, double film, GasType gas)
        {
            Tube tube = RawToPhysical(temperature, L, D, film, gas);
            return TubeFlow(tube, AbsolutePressure(pin), AbsolutePressure(pout)) * FlowToRaw;
        }

        /// <summary>
        /// Inlet pressure (raw gauge) giving flow (mL/min at NTP) against outlet pressure pout;
        /// the inverse of ColumnFlow. NaN when a reverse flow would need an inlet below vacuum.
        /// </summary>
        public static double ColumnPressure(double flow, double pout, double temperature, double L, double D, double film, GasType gas)
        {
            Tube tube = RawToPhysical(temperature, L, D, film, gas);
            return RawPressure(TubeInlet(tube.Resistance, flow / FlowToRaw, AbsolutePressure(pout)));
        }

        /// <summary>Average linear velocity (cm/s): column length over holdup time.</summary>
        public static double ColumnVelocity(double pin, double pout, double temperature, double L, double D, double film, GasType gas)
        {
            Tube tube = RawToPhysical(temperature, L, D, film, gas);
            return TubeVelocity(tube, AbsolutePressure(pin), AbsolutePressure(pout)) * MetersToCentimeters;
        }

        /// <summary>
        /// Inlet pressure (raw gauge) giving average linear velocity (cm/s); the inverse of
        /// ColumnVelocity. NaN when no inlet pressure at or above vacuum gives it.
        /// </summary>
        public static double PressureFromVelocity(double velocity, double pout, double temperature, double L, double D, double film, GasType gas)
        {
            Tube tube = RawToPhysical(temperature, L, D, film, gas);
            double po = AbsolutePressure(pout);
            double target = velocity / MetersToCentimeters;
            return RawPressure(InletFor(p => TubeVelocity(tube, p, po), target, po));
        }

        /// <summary>
        /// Diameter (m, film included) that passes flow (mL/min at NTP) between pin and pout
        /// (raw gauge) through a column of length L with the given film. NaN when none can.
        /// </summary>
        public static double DiameterFromFlow(double pin, double pout, double temperature, double flow, double L, double film, GasType gas)
        {
            // Flow through a bore of diameter 1 m; flow scales with the bore to the 4th power.
            Tube unit = RawToPhysical(temperature, L, 1.0, 0.0, gas);
            double unitFlow = TubeFlow(unit, AbsolutePressure(pin), AbsolutePressure(pout)) * FlowToRaw;
            double ratio = flow / unitFlow;
            if (!(ratio > 0.0) || double.IsInfinity(ratio))
            {
                return double.NaN;
            }
            return Math.Pow(ratio, 0.25) + 2.0 * film;
        }

        /// <summary>
        /// Length (m) that passes flow (mL/min at NTP) between pin and pout (raw gauge) through a
        /// column of diameter D and film thickness (m). NaN when none can.
        /// </summary>
        public static double LengthFromFlow(double pin, double pout, double temperature, double flow, double D, double film, GasType gas)
        {
            // Flow through 1 m of the column; flow scales with the reciprocal of the length.
            Tube unit = RawToPhysical(temperature, 1.0, D, film, gas);
            double unitFlow = TubeFlow(unit, AbsolutePressure(pin), AbsolutePressure(pout)) * FlowToRaw;
            double length = unitFlow / flow;
            if (!(length > 0.0) || double.IsInfinity(length))
            {
                return double.NaN;
            }
            return length;
        }
        #endregion

        #region Contract column
        /// <summary>Column length (m): the calibrated length when calibrated for length, else nominal.</summary>
        public static double ColumnLength(GC_ColumnInfo info)
        {
            bool calibrated = info.CalibrationMode == CalibrationModeID.LengthOnly ||
                              info.CalibrationMode == CalibrationModeID.LengthAndDiameter;
            return calibrated && info.CalculatedLength > 0.0 ? info.CalculatedLength : info.NominalLength;
        }

        /// <summary>Column diameter (m): the calibrated diameter when calibrated for diameter, else nominal.</summary>
        public static double ColumnDiameter(GC_ColumnInfo info)
        {
            bool calibrated = info.CalibrationMode == CalibrationModeID.DiameterOnly ||
                              info.CalibrationMode == CalibrationModeID.LengthAndDiameter;
            return calibrated && info.CalculatedDiameter > 0.0 ? info.CalculatedDiameter : info.NominalDiameter;
        }

        /// <summary>ColumnFlow for a configured column.</summary>
        public static double ColumnFlow(double pin, double pout, double temperature, GC_ColumnInfo info, GasID gas)
        {
            return ColumnFlow(pin, pout, temperature, ColumnLength(info), ColumnDiameter(info), info.FilmThickness, UIWSGas(gas));
        }

        /// <summary>ColumnPressure for a configured column.</summary>
        public static double ColumnPressure(double flow, double pout, double temperature, GC_ColumnInfo info, GasID gas)
        {
            return ColumnPressure(flow, pout, temperature, ColumnLength(info), ColumnDiameter(info), info.FilmThickness, UIWSGas(gas));
        }

        /// <summary>ColumnVelocity for a configured column.</summary>
        public static double ColumnVelocity(double pin, double pout, double temperature, GC_ColumnInfo info, GasID gas)
        {
            return ColumnVelocity(pin, pout, temperature, ColumnLength(info), ColumnDiameter(info), info.FilmThickness, UIWSGas(gas));
        }

        /// <summary>PressureFromVelocity for a configured column.</summary>
        public static double PressureFromVelocity(double velocity, double pout, double temperature, GC_ColumnInfo info, GasID gas)
        {
            return PressureFromVelocity(velocity, pout, temperature, ColumnLength(info), ColumnDiameter(info), info.FilmThickness, UIWSGas(gas));
        }
        #endregion

        #region Compound column
        private static Tube[] ToTubes(COPP[] copps, GasType gas)
        {
            if (copps == null || copps.Length == 0)
            {
                throw new ArithmeticException("A compound column needs at least one piece.");
            }
            Tube[] tubes = new Tube[copps.Length];
            for (int i = 0; i < copps.Length; i++)
            {
                tubes[i] = RawToPhysical(copps[i].T, copps[i].L, copps[i].D, copps[i].t, gas);
            }
            return tubes;
        }

        // Junction pressures (absolute Pa, inlet first, outlet last) for a flow (m3/s at NTP):
        // the same mass flow passes each piece, so each piece's Pin^2 - Pout^2 is its
        // resistance times the flow, worked back from the outlet.
        private static double[] Junctions(Tube[] tubes, double flow, double pout)
        {
            double[] p = new double[tubes.Length + 1];
            p[tubes.Length] = pout;
            for (int i = tubes.Length - 1; i >= 0; i--)
            {
                p[i] = TubeInlet(tubes[i].Resistance, flow, p[i + 1]);
            }
            return p;
        }

        private static double TotalResistance(Tube[] tubes)
        {
            double total = 0.0;
            foreach (Tube tube in tubes)
            {
                total += tube.Resistance;
            }
            return total;
        }

        // Flow (m3/s at NTP) through the pieces from inlet to outlet (absolute Pa).
        private static double CompoundFlow(Tube[] tubes, double pin, double pout)
        {
            return (pin * pin - pout * pout) / TotalResistance(tubes);
        }

        // Sum of the pieces' holdup times (s).
        private static double CompoundHoldupSeconds(Tube[] tubes, double[] p)
        {
            double total = 0.0;
            for (int i = 0; i < tubes.Length; i++)
            {
                total += TubeHoldup(tubes[i], p[i], p[i + 1]);
            }
            return total;
        }

        // Fills the raw outputs: junction pressures (raw gauge) and piece velocities (cm/s).
        private static void Outputs(Tube[] tubes, double[] p, ref double[] cardinalPressures, ref double[] segmentVelocities, ref double blockage)
        {
            cardinalPressures = new double[p.Length];
            segmentVelocities = new double[tubes.Length];
            double largestDrop = -1.0;
            blockage = 0;
            for (int i = 0; i < p.Length; i++)
            {
                cardinalPressures[i] = RawPressure(p[i]);
            }
            for (int i = 0; i < tubes.Length; i++)
            {
                segmentVelocities[i] = TubeVelocity(tubes[i], p[i], p[i + 1]) * MetersToCentimeters;
                double drop = Math.Abs(p[i] - p[i + 1]);
                if (drop > largestDrop)
                {
                    largestDrop = drop;
                    blockage = i;
                }
            }
        }

        /// <summary>
        /// Inlet pressure (raw gauge) giving flow (mL/min at NTP) through the pieces in series
        /// against outlet pressure pout. cardinalPressures gets the pressures at the inlet, each
        /// junction and the outlet (raw gauge), segmentVelocities each piece's average velocity
        /// (cm/s), and blockage the index of the piece with the largest pressure drop.
        /// </summary>
        public static double CompoundColumnPressure(double flow, double pout, GasType gas, COPP[] copps, ref double[] cardinalPressures, ref double[] segmentVelocities, ref double blockage)
        {
            Tube[] tubes = ToTubes(copps, gas);
            double[] p = Junctions(tubes, flow / FlowToRaw, AbsolutePressure(pout));
            Outputs(tubes, p, ref cardinalPressures, ref segmentVelocities, ref blockage);
            return cardinalPressures[0];
        }

        /// <summary>
        /// Flow (mL/min at NTP) through the pieces in series from inlet pressure pin to outlet
        /// pressure pout (raw gauge); the outputs are as for CompoundColumnPressure.
        /// </summary>
        public static double CompoundColumnFlow(double pin, double pout, GasType gas, COPP[] copps, ref double[] cardinalPressures, ref double[] segmentVelocities, ref double blockage)
        {
            Tube[] tubes = ToTubes(copps, gas);
            double pi = AbsolutePressure(pin);
            double po = AbsolutePressure(pout);
            double flow = CompoundFlow(tubes, pi, po);
            double[] p = Junctions(tubes, flow, po);
            p[0] = pi;
            Outputs(tubes, p, ref cardinalPressures, ref segmentVelocities, ref blockage);
            return flow * FlowToRaw;
        }

        /// <summary>
        /// Flow (mL/min at NTP) that gives a total holdup time (minutes, all pieces together)
        /// against outlet pressure pout (raw gauge). A holdup of 0 means no flow. cardinalPressures
        /// (first entry is the inlet pressure) and segmentVelocities are as for CompoundColumnPressure.
        /// </summary>
        public static double CompoundColumnHoldup(double holdup, double pout, GasType gas, COPP[] copps, ref double[] cardinalPressures, ref double[] segmentVelocities)
        {
            Tube[] tubes = ToTubes(copps, gas);
            double po = AbsolutePressure(pout);
            // Minus the reciprocal holdup rises with the inlet pressure and is 0 at pin = pout.
            double target = holdup == 0.0 ? 0.0 : 1.0 / (holdup * MinutesToSeconds);
            Func<double, double> rate = pin =>
            {
                double t = CompoundHoldupSeconds(tubes, Junctions(tubes, CompoundFlow(tubes, pin, po), po));
                return double.IsInfinity(t) ? 0.0 : 1.0 / t;
            };
            double pi = InletFor(rate, target, po);
            double flow = double.IsNaN(pi) ? double.NaN : CompoundFlow(tubes, pi, po);
            double[] p = Junctions(tubes, flow, po);
            if (!double.IsNaN(pi))
            {
                p[0] = pi;
            }
            double blockage = 0;
            Outputs(tubes, p, ref cardinalPressures, ref segmentVelocities, ref blockage);
            return flow * FlowToRaw;
        }
        #endregion
    }
}
