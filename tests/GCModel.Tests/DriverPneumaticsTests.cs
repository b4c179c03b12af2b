/*
 * Checks a GasChromatograph built from the synthesized configuration through its string-keyed
 * driver items and through its column pneumatics. Each test builds a fresh instrument with
 * Everything. It writes items with SetDriverItem and reads them back through the typed
 * GetDriverItem overloads, wrapped by Read and ReadText. The flow calculator tests set each cft
 * input they read and compare the answers with FlowEngine's column functions, using AssertClose
 * for computed doubles. The column tests call GCColumn.GetPneumatics with a one-letter mode naming
 * the given quantity, and check that solving from flow, pressure, velocity or holdup reaches the
 * same state.
 */
using System;
using Agilent.Analytical.GC7890.GCModel;
using Agilent.Analytical.UIShared;
using Agilent.Analytical.WS7890.Client;
using Xunit;

namespace GCModel.Tests
{
    /// <summary>
    /// Driver items (dotted ids, the column flow calculator under "cft") and column pneumatics.
    /// The calculator is one shared object, so each test sets every input it reads.
    /// </summary>
    public class DriverPneumaticsTests
    {
        private static GasChromatograph Everything()
        {
            return new GasChromatograph(GasChromatograph.SynthesizeWSDLConfiguration());
        }

        /// <summary>
        /// An unknown id reads back as double.MinValue rather than throwing, as
        /// DriverItemTextIntAndUnknownIds shows, so a mistyped id surfaces as that value in a
        /// failed assertion.
        /// </summary>
        private static double Read(GasChromatograph gc, string id)
        {
            double value;
            gc.GetDriverItem(id, out value);
            return value;
        }

        /// <summary>
        /// The string overload yields string.Empty for an unknown id, which
        /// DriverItemTextIntAndUnknownIds relies on.
        /// </summary>
        private static string ReadText(GasChromatograph gc, string id)
        {
            string value;
            gc.GetDriverItem(id, out value);
            return value;
        }

        private static void AssertClose(double expected, double actual)
        {
            // The tolerance is relative, 1e-9 of the expected value, with a floor of 1e-9 once the
            // expected magnitude is below 1. For expected 100000 a gap of up to 1e-4 passes; for
            // expected 0.5 only 1e-9 does.
            Assert.True(Math.Abs(expected - actual) <= 1e-9 * Math.Max(1.0, Math.Abs(expected)),
                string.Format("expected {0}, got {1}", expected, actual));
        }

        [Theory]
        [InlineData("oven.t.setpoint", 60.0)]
        [InlineData("inlet.fr.t.setpoint", 250.0)]
        [InlineData("det.bk.t.setpoint", 300.0)]
        [InlineData("apc.2.b.p.setpoint", 55000.0)]
        [InlineData("pcm.1.b.p.setpoint", 66000.0)]
        [InlineData("auxh.2.t.setpoint", 120.0)]
        [InlineData("gc.postrun", 2.5)]
        [InlineData("mss.tube.setpoint", 45.0)]
        public void DriverItemSetIsReadBackFromTheNamedPart(string id, double value)
        {
            GasChromatograph gc = Everything();
            // Checking first that the synthesized value differs makes sure the later equality
            // comes from the write and not from a default that happened to match.
            Assert.NotEqual(value, Read(gc, id));
            gc.SetDriverItem(id, value);
            Assert.Equal(value, Read(gc, id));
        }

        [Fact]
        public void DriverItemTextIntAndUnknownIds()
        {
            GasChromatograph gc = Everything();
            int valve;
            // The int overload of SetDriverItem and GetDriverItem reaches the valve position
            // without going through doubles.
            gc.SetDriverItem("valve.1.setpoint", 1);
            gc.GetDriverItem("valve.1.setpoint", out valve);
            Assert.Equal(1, valve);
            Assert.Equal("Agilent 19091J-413", ReadText(gc, "column.1.name"));
            Assert.Contains("<GCContextualMethod", ReadText(gc, "gc.context"));
            // Ramp text is given as initial value and hold, then rate, next value and hold per
            // step, then the post-run value. It reads back exactly as written.
            gc.SetDriverItem("oven.t.ramp", "60; 1 | 10; 200; 2 | 0");
            Assert.Equal("60; 1 | 10; 200; 2 | 0", ReadText(gc, "oven.t.ramp"));

            int unknownInt;
            gc.GetDriverItem("nothing.here", out unknownInt);
            // Each overload has its own miss value: int.MinValue, double.MinValue or string.Empty.
            // "inlet.fr.nothing" shows that a known part with an unknown sub-item misses the same
            // way as a wholly unknown id.
            Assert.Equal(int.MinValue, unknownInt);
            Assert.Equal(double.MinValue, Read(gc, "nothing.here"));
            Assert.Equal(double.MinValue, Read(gc, "inlet.fr.nothing"));
            Assert.Equal(string.Empty, ReadText(gc, "nothing.here"));
        }

        [Fact]
        public void MalformedRampTextIsIgnored()
        {
            GasChromatograph gc = Everything();
            string before = ReadText(gc, "oven.t.ramp");
            // Text that does not parse as a ramp leaves the stored program as it was instead of
            // clearing it.
            gc.SetDriverItem("oven.t.ramp", "not a ramp");
            Assert.Equal(before, ReadText(gc, "oven.t.ramp"));
        }

        [Fact]
        public void HardwarePrefixHoldsOnlyForItsOwnId()
        {
            GasChromatograph gc = Everything();
            // The leading "$" makes the read report 35.0 for the oven setpoint and raises
            // IsHWItem. The plain read that follows lowers the flag again, so the flag only
            // describes the most recent id.
            Assert.Equal(35.0, Read(gc, "$oven.t.setpoint"));
            Assert.True(gc.IsHWItem);
            Read(gc, "oven.t.setpoint");
            Assert.False(gc.IsHWItem);
        }

        [Fact]
        public void FlowCalculatorSolvesAFreeColumnEachWay()
        {
            GasChromatograph gc = Everything();
            // Column 0 detaches the calculator from the configured columns, so the dimensions, gas
            // and pressures set below are used exactly as given.
            gc.SetDriverItem("cft.column", 0);
            gc.SetDriverItem("cft.gas", "he");
            gc.SetDriverItem("cft.t", 100.0);
            gc.SetDriverItem("cft.l", 30.0);
            gc.SetDriverItem("cft.d", 250.0);     // micrometres
            gc.SetDriverItem("cft.th", 0.25);
            gc.SetDriverItem("cft.po", 0.0);
            gc.SetDriverItem("cft.pipsi", 10.0);
            // cft.pipsi takes the inlet pressure in psi; dividing by Units.MicroBarToPsi gives the
            // value that cft.pi reads and that FlowEngine is called with.
            double pin = 10.0 / Units.MicroBarToPsi;

            // The short gas name "he" is accepted on write and reads back as the full name.
            Assert.Equal("HELIUM", ReadText(gc, "cft.gas"));
            double flow = Read(gc, "cft.f");
            double velocity = Read(gc, "cft.v");
            // The calculator takes diameter and film thickness in micrometres while FlowEngine
            // takes them scaled by 1e-6, so 250 becomes 250e-6 and 0.25 becomes 0.25e-6.
            // Temperature 100 and length 30 pass through unchanged.
            AssertClose(FlowEngine.ColumnFlow(pin, 0.0, 100.0, 30.0, 250e-6, 0.25e-6, GasType.HELIUM), flow);
            AssertClose(FlowEngine.ColumnVelocity(pin, 0.0, 100.0, 30.0, 250e-6, 0.25e-6, GasType.HELIUM), velocity);
            // A coarse range check catches a unit slip that would still let both sides of the
            // AssertClose calls agree.
            Assert.InRange(flow, 0.5, 0.7);

            // Writing the computed flow back makes the calculator solve for inlet pressure, which
            // must return to pin. Writing the velocity does the same from the other direction.
            gc.SetDriverItem("cft.f", flow);
            AssertClose(pin, Read(gc, "cft.pi"));
            gc.SetDriverItem("cft.v", velocity);
            AssertClose(pin, Read(gc, "cft.pi"));

            // Vacuum outlet: the same inlet pressure drives more flow.
            gc.SetDriverItem("cft.vac", 0.0);
            // The inlet pressure is written again after the outlet switch, so the flow read below
            // is solved from pin with the vacuum outlet.
            gc.SetDriverItem("cft.pi", pin);
            // Switching to vacuum sets the outlet to -FlowEngine.PNTP, and FlowEngine is then
            // called with that same outlet value.
            Assert.Equal(-FlowEngine.PNTP, Read(gc, "cft.po"));
            double vacuumFlow = Read(gc, "cft.f");
            AssertClose(FlowEngine.ColumnFlow(pin, -FlowEngine.PNTP, 100.0, 30.0, 250e-6, 0.25e-6, GasType.HELIUM), vacuumFlow);
            Assert.True(vacuumFlow > flow);
        }

        [Fact]
        public void FlowCalculatorOnARealColumnFollowsTheGCAndLeavesItOnShift()
        {
            GasChromatograph gc = Everything();
            // Column index 2 ties the calculator to configured column 2, so its reads and writes
            // go through that column's setpoints.
            gc.SetDriverItem("cft.column", 2);
            int column;
            gc.GetDriverItem("cft.column", out column);
            Assert.Equal(2, column);

            gc.SetDriverItem("cft.ramp", "P=100000");
            // A bare "P=100000" is stored with a zero hold and zero post-run appended. Its initial
            // value becomes column 2's pressure setpoint.
            Assert.Equal("P=100000; 0 | 0", ReadText(gc, "cft.ramp"));
            Assert.Equal(100000.0, Read(gc, "column.2.p"));
            AssertClose(Read(gc, "column.2.f"), Read(gc, "cft.f"));

            // A change made through the column is seen by the calculator.
            gc.SetDriverItem("column.2.f", 3.0);
            AssertClose(3.0, Read(gc, "cft.f"));

            // Back on the free column, dimension edits stay in the calculator.
            gc.SetDriverItem("cft.column", 0);
            gc.SetDriverItem("cft.l", 10.0);
            Assert.Equal(10.0, Read(gc, "cft.l"));
            // Column 2 keeps its configured length of 30 after the calculator's length is changed
            // to 10.
            Assert.Equal(30.0, Read(gc, "column.2.l"));
        }

        [Fact]
        public void ColumnPneumaticsAgreeWithFlowEngineAndInvert()
        {
            GasChromatograph gc = Everything();
            GCColumn columns = gc.GCColumns;
            // Column 1: 30 m x 320 um x 2.5 um, nitrogen, constant flow 10 mL/min, 35 C, to a detector.
            Pneumatics pfv = columns.GetPneumatics(0, 0.0, 0.0, '*');
            Assert.True(pfv.Valid);
            Assert.Equal(10.0, pfv.Flow);
            Assert.Equal(0.0, pfv.Pout);
            AssertClose(FlowEngine.ColumnPressure(10.0, 0.0, 35.0, 30.0, 0.32e-3, 2.5e-6, GasType.NITROGEN), pfv.Pin);
            AssertClose(FlowEngine.ColumnVelocity(pfv.Pin, 0.0, 35.0, 30.0, 0.32e-3, 2.5e-6, GasType.NITROGEN), pfv.Velocity);
            // Holdup is checked as length over 0.6 times velocity; with 30 m and a velocity of 50
            // that gives 1.
            AssertClose(30.0 / (0.6 * pfv.Velocity), pfv.Holdup);

            // Feeding Pin back with mode 'P' must recover the 10 mL/min flow, and feeding Velocity
            // with 'V' must recover Pin, so the solvers invert each other.
            Pneumatics fromPressure = columns.GetPneumatics(0, 0.0, pfv.Pin, 'P');
            AssertClose(10.0, fromPressure.Flow);
            Pneumatics fromVelocity = columns.GetPneumatics(0, 0.0, pfv.Velocity, 'V');
            AssertClose(pfv.Pin, fromVelocity.Pin);
            // The driver items column.1.f and column.1.p report exactly the '*' result, not a
            // recomputed approximation.
            Assert.Equal(pfv.Flow, Read(gc, "column.1.f"));
            Assert.Equal(pfv.Pin, Read(gc, "column.1.p"));

            // A velocity write is turned into a pressure setpoint and read back through the
            // pressure, so only closeness is checked.
            gc.SetDriverItem("column.1.v", 40.0);
            AssertClose(40.0, Read(gc, "column.1.v"));
        }

        [Fact]
        public void ColumnOutletToVacuumOrToAProgrammedSource()
        {
            GasChromatograph gc = Everything();
            GC_ColumnInfo info = gc.GCColumns.ColumnConfiguration[0];
            // The flow solve with the default outlet connection gives the inlet pressure that the
            // vacuum case is compared against.
            double atmosphere = gc.GCColumns.GetPneumatics(0, 0.0, 10.0, 'F').Pin;

            // An MS outlet is modelled as vacuum, with Pout equal to -FlowEngine.PNTP. The same 10
            // mL/min then needs less inlet pressure.
            info.OutletConnection = PneumaticConnectionEnum.MS;
            Pneumatics vacuum = gc.GCColumns.GetPneumatics(0, 0.0, 10.0, 'F');
            Assert.Equal(-FlowEngine.PNTP, vacuum.Pout);
            AssertClose(FlowEngine.ColumnPressure(10.0, -FlowEngine.PNTP, 35.0, 30.0, 0.32e-3, 2.5e-6, GasType.NITROGEN), vacuum.Pin);
            Assert.True(vacuum.Pin < atmosphere);

            // An outlet on an aux pressure channel with a pressure program sits at that pressure.
            RampControl program = new RampControl { InitialValue = 70000.0, State = OnOffState.On, Ramp = new[] { new RampSpec { Rate = 1000.0, Next = 90000.0 } } };
            // The program goes on channel 0 of the first aux pressure module, which is the channel
            // that Aux1 names in the lines below.
            gc.ApcAt(0).SetRamp(program, 0, ColumnFlowModeEnum.RampedPressure);
            info.OutletConnection = PneumaticConnectionEnum.Aux1;
            // The outlet pressure equals the program's InitialValue of 70000, not its ramp target
            // of 90000.
            Assert.Equal(70000.0, gc.GCColumns.GetPneumatics(0, 0.0, 10.0, 'F').Pout);
        }

        [Fact]
        public void CompoundColumnAgreesWhicheverValueIsGiven()
        {
            GasChromatograph gc = Everything();
            GC_ColumnInfo info = gc.GCColumns.ColumnConfiguration[1];
            // Both segments are heated by the oven, so the whole path shares the column
            // temperature.
            info.InSegment = new ColumnSegment { NominalLength = 5.0, NominalDiameter = 0.25e-3, HeaterID = ThermalZoneID.Oven };
            info.OutSegment = new ColumnSegment { NominalLength = 2.0, NominalDiameter = 0.1e-3, HeaterID = ThermalZoneID.Oven };

            // Pressure mode at 150000 gives the reference state. The flow and velocity from it are
            // then fed back through 'F' and 'V'.
            Pneumatics p = gc.GCColumns.GetPneumatics(1, 0.0, 150000.0, 'P');
            Pneumatics f = gc.GCColumns.GetPneumatics(1, 0.0, p.Flow, 'F');
            Pneumatics v = gc.GCColumns.GetPneumatics(1, 0.0, p.Velocity, 'V');
            // Only holdup and the outlet conditions are filled in, so the 'H' overload has to
            // solve Pin, flow and velocity from holdup alone. It writes its result back into h.
            Pneumatics h = new Pneumatics { Holdup = p.Holdup, Pout = p.Pout, Temperature = p.Temperature, gas = p.gas };
            gc.GCColumns.GetPneumatics('H', ref h, info);

            // The segments slow the flow well below the single 30 m column's.
            Assert.True(p.Flow < FlowEngine.ColumnFlow(150000.0, 0.0, 35.0, 30.0, 0.32e-3, 2.5e-6, GasType.HELIUM) / 2);
            // Each of the three inverse solves must be valid and agree with the pressure solve on
            // every derived quantity, Pin included.
            foreach (Pneumatics other in new[] { f, v, h })
            {
                Assert.True(other.Valid);
                AssertClose(150000.0, other.Pin);
                AssertClose(p.Flow, other.Flow);
                AssertClose(p.Velocity, other.Velocity);
                AssertClose(p.Holdup, other.Holdup);
            }
        }

        [Fact]
        public void InletPressureWriteKeepsTheSplitTotal()
        {
            // The instrument has a split/splitless front inlet, a purged packed back inlet, and
            // FID, TCD and no third detector. All optional parts are turned off.
            GasChromatograph gc = new GasChromatograph(GasChromatograph.SynthesizeWSDLConfiguration(
                new[] { DeviceTypeID.SplitSplitless, DeviceTypeID.PurgedPacked },
                new[] { DeviceTypeID.FID, DeviceTypeID.TCD, DeviceTypeID.NONE },
                new PositionID[3], new bool[3], new bool[3], false, false, false, false, false, false, false));
            InletMethodSetpoints setpoints = gc.InletAt("fr").Method.Setpoints;
            // Split mode with ratio 50 means the split flow is 50 times the column flow.
            setpoints.Operation.Mode = InletMethodSetpointsOperationMode.Split;
            setpoints.Operation.SplitRatio = 50.0;

            gc.SetDriverItem("inlet.fr.p.setpoint", 100000.0);
            double columnFlow = Read(gc, "column.1.f");
            Assert.Equal(100000.0, Read(gc, "inlet.fr.p.setpoint"));
            AssertClose(gc.GCColumns.GetPneumatics(0, 0.0, 100000.0, 'P').Flow, columnFlow);
            // Total flow is the column flow plus 50 times it for the split, 51 times in all.
            // Keeping this total after a pressure write shows the split ratio was held.
            AssertClose(51.0 * columnFlow, setpoints.TotalFlow);
        }

        [Fact]
        public void ShortColumnTableStillReports()
        {
            GCContextualMethod context = GasChromatograph.SynthesizeWSDLConfiguration();
            GC_ColumnInfo[] configured = context.configuration.GCConfiguration.Variable.Column;
            // Array.Resize cuts the configured column table and the method's column array down to
            // four entries. The instrument is built from the shortened context.
            Array.Resize(ref configured, 4);
            context.configuration.GCConfiguration.Variable.Column = configured;
            ColumnMethod[] methods = context.method.GC.Column;
            Array.Resize(ref methods, 4);
            context.method.GC.Column = methods;
            GasChromatograph gc = new GasChromatograph(context);

            // Reporting must still work with the shortened table; the structured report then holds
            // two column sections.
            Assert.Contains("Column #2", gc.GCColumns.ReportParameters());
            Assert.Equal(2, gc.GCColumns.ReportParametersX().Section.Length);
        }

        [Fact]
        public void RtlPressureGoesToTheFirstMappedColumnOnly()
        {
            GCContextualMethod context = GasChromatograph.SynthesizeWSDLConfiguration();
            GC_ColumnInfo[] configured = context.configuration.GCConfiguration.Variable.Column;
            // Column 0 is disconnected so that it cannot be the first mapped column. The RTL
            // pressure then has to come from columns 1 and 2.
            configured[0].InletConnection = PneumaticConnectionEnum.None;
            // Two packed columns, fed from two aux pressure channels.
            configured[1].InletConnection = PneumaticConnectionEnum.Aux1;
            // A nominal diameter of 0.0 marks these as packed columns, as the comment above
            // states.
            configured[1].NominalDiameter = 0.0;
            configured[2].InletConnection = PneumaticConnectionEnum.Aux4;
            configured[2].NominalDiameter = 0.0;
            GasChromatograph gc = new GasChromatograph(context);
            AuxPressureMethod[] aux = gc.ContextualMethod.method.GC.AuxPressure;
            double fourth = aux[3].Pressure.InitialValue;

            gc.SetDriverItem("rtlpressure", 123456.0);
            // Only the first column's channel, Aux1 at aux index 0, takes the RTL pressure. The
            // Aux4 channel at index 3 keeps the value captured before the write.
            Assert.Equal(123456.0, aux[0].Pressure.InitialValue);
            Assert.Equal(fourth, aux[3].Pressure.InitialValue);
        }

        [Fact]
        public void ColumnNetworkWithTwoPathsToOneSourceIsNotCircular()
        {
            GasChromatograph gc = Everything();
            GC_ColumnInfo[] configs = gc.GCColumns.ColumnConfiguration;
            // Aux1 and Aux4 each feed a column ending at Aux7, so Aux7 is reached along two paths.
            // The network is still acyclic, which EvaluateCircularity reports as an empty string.
            configs[0].OutletConnection = PneumaticConnectionEnum.Aux1;
            configs[1].InletConnection = PneumaticConnectionEnum.FP_Inlet;
            configs[1].OutletConnection = PneumaticConnectionEnum.Aux4;
            configs[2].InletConnection = PneumaticConnectionEnum.Aux1;
            configs[2].OutletConnection = PneumaticConnectionEnum.Aux7;
            configs[3].InletConnection = PneumaticConnectionEnum.Aux4;
            configs[3].OutletConnection = PneumaticConnectionEnum.Aux7;
            configs[4].InletConnection = PneumaticConnectionEnum.Aux7;
            configs[4].OutletConnection = PneumaticConnectionEnum._FRONT_DET;
            Assert.Equal(string.Empty, gc.GCColumns.EvaluateCircularity(configs));

            // Sending column 4's outlet back to Aux1 closes the loop Aux1, column 2, Aux7, column
            // 4, Aux1, and a non-empty message is expected.
            configs[4].OutletConnection = PneumaticConnectionEnum.Aux1;
            Assert.NotEqual(string.Empty, gc.GCColumns.EvaluateCircularity(configs));
        }

        [Fact]
        public void SecondAuxModuleFindsItsColumnFlow()
        {
            GasChromatograph gc = Everything();
            GC_ColumnInfo info = gc.GCColumns.ColumnConfiguration[2];
            info.InletConnection = PneumaticConnectionEnum.Aux4;    // module 2, first channel
            info.OutletConnection = PneumaticConnectionEnum._FRONT_DET;
            // ApcAt is zero-based, so ApcAt(1) is the module that owns Aux4. It finds column 2
            // through that inlet and returns 12.0.
            Assert.Equal(12.0, gc.ApcAt(1).CalculateColumnFlow());
        }

        [Fact]
        public void ColumnHeaterSurvivesTheDescriptionRoundTrip()
        {
            GasChromatograph gc = Everything();
            GC_ColumnInfo info = gc.GCColumns.ColumnConfiguration[0];
            // The heater is set to an aux thermal zone, so a round trip that fell back to the oven
            // would be caught.
            info.HeaterID = gc.AuxAt(1).Zone;
            GC_ColumnInfo back = new GC_ColumnInfo();
            // SetColInfo rebuilds a blank GC_ColumnInfo from the text that MakeDescription
            // produces, and the heater must survive it.
            gc.GCColumns.SetColInfo(gc.GCColumns.MakeDescription(info), back);
            Assert.NotEqual(ThermalZoneID.Oven, back.HeaterID);
            Assert.Equal(info.HeaterID, back.HeaterID);
        }

        [Fact]
        public void PcmChannelATakesAFlowRampAndChannelsWithoutRamps()
        {
            GCPcmInlet pcm = Everything().PcmAt(0);
            double pressure = pcm.GetPressure(0);
            // Channel A takes a ramp in constant flow mode. The flow ramp and its mode are stored,
            // while the channel's pressure stays as it was.
            pcm.SetRamp(new RampControl { InitialValue = 5.0, State = OnOffState.On }, 0, ColumnFlowModeEnum.ConstantFlow);
            ColumnFlowModeEnum mode = ColumnFlowModeEnum.None;
            Assert.Equal(5.0, pcm.GetRamp(0, ref mode).InitialValue);
            Assert.Equal(ColumnFlowModeEnum.ConstantFlow, mode);
            Assert.Equal(pressure, pcm.GetPressure(0));
            // UpdatePneumatics sets the channel pressure from Pin and leaves the stored ramp
            // unchanged.
            pcm.UpdatePneumatics(new Pneumatics { Pin = 70000.0 }, 0);
            Assert.Equal(70000.0, pcm.GetPressure(0));
            Assert.Equal(5.0, pcm.GetRamp(0, ref mode).InitialValue);

            // Without a ramp nothing throws; channel B then has no pressure.
            pcm.SetRamp(null, 0, ColumnFlowModeEnum.ConstantPressure);
            pcm.UpdatePneumatics(new Pneumatics { Pin = 60000.0 }, 0);
            Assert.Equal(60000.0, pcm.GetPressure(0));
            // Channel B with no ramp ignores the update and reports 0.0.
            pcm.SetRamp(null, 1, ColumnFlowModeEnum.ConstantPressure);
            pcm.UpdatePneumatics(new Pneumatics { Pin = 70000.0 }, 1);
            Assert.Equal(0.0, pcm.GetPressure(1));
        }
    }
}
