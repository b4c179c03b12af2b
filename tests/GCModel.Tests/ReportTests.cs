/*
 * Checks the instrument's text and structured reports and its export to and import from the method
 * contract, all on the synthesized configuration. Text reports are matched through AssertLine,
 * which expects a label padded to the value column, or through Block, which cuts one header's
 * section out of a report. The structured reports are checked by section ids, by the dotted
 * parameter ids from FlattenReport, and by the repeatability of ToFormattedString. The import
 * tests compare reports or object references taken before and after ImportFromContract, so parts
 * that an imported method lacks must keep their earlier state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Agilent.Analytical.GC7890.GCModel;
using Agilent.Analytical.GC7890.GCModel.Reporting;
using Agilent.Analytical.UIShared;
using Agilent.Analytical.WS7890.Client;
using Xunit;

namespace GCModel.Tests
{
    public class ReportTests
    {
        private static GasChromatograph Everything()
        {
            return new GasChromatograph(GasChromatograph.SynthesizeWSDLConfiguration());
        }

        /// <summary>A report line "label   value" (label padded to the value column).</summary>
        private static void AssertLine(string report, string label, string value)
        {
            // Each line is matched on its own, with two or more spaces between label and value and
            // only whitespace after the value. Both pieces are escaped, so units such as "°C" or
            // "µL" and dots match literally, as in "Run Time      26 min".
            Assert.Matches(new Regex("^" + Regex.Escape(label) + @" {2,}" + Regex.Escape(value) + @"\s*$", RegexOptions.Multiline), report);
        }

        /// <summary>The block of a text report that starts with the given header line, up to the next blank line.</summary>
        private static string Block(string report, string header)
        {
            // Removing carriage returns lets reports with either line ending split the same way.
            // The header must be a whole line, and the block runs up to, but not including, the
            // first empty line.
            string[] lines = report.Replace("\r", string.Empty).Split('\n');
            int start = Array.FindIndex(lines, l => l == header);
            Assert.True(start >= 0, "no block " + header);
            return string.Join("\n", lines.Skip(start).TakeWhile(l => l.Length > 0));
        }

        [Fact]
        public void ExportCarriesModelChangesAndImportCarriesContractChanges()
        {
            GCContextualMethod context = GasChromatograph.SynthesizeWSDLConfiguration();
            GasChromatograph gc = new GasChromatograph(context);
            gc.SetDriverItem("inlet.fr.t.setpoint", 187.0);
            gc.SetDriverItem("oven.t.ramp", "40; 2 | 10; 200; 3 | 45");

            GCContextualMethod exported = new GCContextualMethod();
            // The export target shares the configuration but has an empty MethodGC, so
            // ExportToContract has to create the inlet and oven entries it fills.
            exported.configuration = context.configuration;
            exported.method = new Method { GC = new MethodGC() };
            gc.ExportToContract(exported);

            Assert.Equal(187.0, exported.method.GC.Inlet[0].Setpoints.Temperature.InitialValue);
            RampControl oven = exported.method.GC.Oven.Setpoints.Temperature;
            // The ramp text "40; 2 | 10; 200; 3 | 45" maps in order to initial value, initial
            // hold, first rate, first next value, first hold and post-run value. A non-empty
            // program also turns the oven on.
            Assert.Equal(new[] { 40.0, 2.0, 10.0, 200.0, 3.0, 45.0 },
                new[] { oven.InitialValue, oven.InitialHoldTime, oven.Ramp[0].Rate, oven.Ramp[0].Next, oven.Ramp[0].HoldTime, oven.PostRunValue });
            Assert.Equal(OnOffState.On, oven.State);
            // A part exports on its own into a method without its array, the third aux heater too.
            Method auxOnly = new Method { GC = new MethodGC() };
            // The method has no AuxThermalZone array, so the aux heater at index 2 has to make one
            // long enough to write its own slot.
            gc.AuxAt(2).ExportToContract(auxOnly);
            Assert.Equal(33.0, auxOnly.GC.AuxThermalZone[2].Temperature.InitialValue);

            GCContextualMethod changed = GasChromatograph.SynthesizeWSDLConfiguration();
            changed.method.GC.Inlet[0].Setpoints.Temperature.InitialValue = 222.0;
            changed.method.GC.Oven.Setpoints.EquilibrationTime = 7.5;
            // A fresh synthesized method carrying two edits replaces the earlier inlet setpoint of
            // 187. The equilibration time is taken from it as well and shows up in the method
            // report.
            gc.ImportFromContract(changed);

            double inletT;
            gc.GetDriverItem("inlet.fr.t.setpoint", out inletT);
            Assert.Equal(222.0, inletT);
            AssertLine(gc.ReportParameters(), "Equilibration Time", "7.5 min");
        }

        [Fact]
        public void ImportKeepsWhatAMethodForASmallerInstrumentLacks()
        {
            GCContextualMethod context = GasChromatograph.SynthesizeWSDLConfiguration();
            context.configuration.GCConfiguration.Variable.Column[1].HeaterID = ThermalZoneID.ThermalZoneIDZ1;
            context.method.GC.Column[1].LTM = new ColumnMethodLTM { Temperature = new RampControl { InitialValue = 150, State = OnOffState.On } };
            GasChromatograph gc = new GasChromatograph(context);
            // References and reports are captured before the import, so the assertions below can
            // show that the parts missing from the smaller method were left alone.
            PCMModuleControl pcm = gc.PcmAt(0).PcmMethod;
            string valves = string.Concat(gc.Valves.Select(v => v.ReportParameters()));
            string others = gc.ApcAt(1).ReportParameters() + gc.Inlets[3].ReportParameters()
                + gc.DetectorAt(6).ReportParameters() + gc.AuxAt(2).ReportParameters();

            // One column, one aux pressure module, two valves, inlets, detectors and aux heaters,
            // and no pressure control modules.
            GCContextualMethod smaller = GasChromatograph.SynthesizeWSDLConfiguration();
            MethodGC method = smaller.method.GC;
            method.Column = method.Column.Take(1).ToArray();
            method.AuxPressure = method.AuxPressure.Take(3).ToArray();
            method.Valve = method.Valve.Take(2).ToArray();
            method.Inlet = method.Inlet.Take(2).ToArray();
            method.Detector = method.Detector.Take(2).ToArray();
            method.AuxThermalZone = method.AuxThermalZone.Take(2).ToArray();
            // A null PCM array, together with arrays cut short with Take, stands for a method
            // written for a smaller instrument.
            method.PCM = null;
            gc.ImportFromContract(smaller);

            // The PCM method object is the same instance, not a rebuilt copy, since the smaller
            // method has no PCM entry.
            Assert.Same(pcm, gc.PcmAt(0).PcmMethod);
            Assert.Equal(valves, string.Concat(gc.Valves.Select(v => v.ReportParameters())));
            Assert.Equal(others, gc.ApcAt(1).ReportParameters() + gc.Inlets[3].ReportParameters()
                + gc.DetectorAt(6).ReportParameters() + gc.AuxAt(2).ReportParameters());
            // The LTM program on column 1 survives although the imported column array holds only
            // column 0.
            Assert.Equal(150.0, gc.LtmAt(1).TempAt(0.0));
        }

        [Fact]
        public void TextReportsListEveryPartWithLabelsValuesAndUnits()
        {
            GasChromatograph gc = Everything();
            string config = gc.GCConfigurationParameters();
            string method = gc.ReportParameters();

            foreach (string header in new[] { "Oven", "ALS", "Mini Sample Station", "Front Inlet", "Back Inlet", "Front Detector", "Aux EPC", "PCM" })
            {
                // Each section header must sit alone on its line; carriage returns are stripped so
                // that "\n" brackets it either way.
                Assert.Contains("\n" + header + "\n", config.Replace("\r", string.Empty));
            }
            AssertLine(config, "Type", "Purged Packed");
            AssertLine(config, "Lit Offset", "12.1 pA");

            AssertLine(method, "Oven Program", "On");
            // The second ramp step is printed with its one-based number, rate, target and hold.
            Assert.Contains("#2 2 °C/min to 50 °C for 10 min", method);
            AssertLine(method, "Run Time", "26 min");
            AssertLine(method, "Heater", "On    150 °C");
            AssertLine(method, "Transfer Line Temperature", "On    90 °C");

            // The WBChromatograph variant is built from its own synthesized context and adds
            // turret and syringe lines to the two reports.
            WBChromatograph wb = new WBChromatograph(GasChromatograph.SynthesizeWSDLConfiguration());
            AssertLine(wb.GCConfigurationParameters(), "Turret Type", "Transfer");
            AssertLine(wb.ReportParameters(), "Syringe Size", "10 µL");
        }

        [Fact]
        public void StructuredReportsGiveTheTreeTheFlatListAndPostRunLines()
        {
            GasChromatograph gc = Everything();

            ReportType method = gc.ReportParametersStructured();
            Assert.Equal("GCMethod", method.ID);
            Assert.Equal("OVEN", method.Section[0].ID);

            // The flag passed to GCConfigurationParametersStructured chooses whether the report
            // opens with the COMMUNICATION section or with CONFIG.
            Assert.Equal("COMMUNICATION", gc.GCConfigurationParametersStructured(true).Section[0].ID);
            Assert.Equal("CONFIG", gc.GCConfigurationParametersStructured(false).Section[0].ID);

            // The dotted id uses the zero-based ramp index, so RAMP.1 is the step printed as "#2
            // ... to 50 °C". The display name joins the section titles with colons.
            ParameterType step = gc.FlattenReport().Single(p => p.ID == "GCMethod.OVEN.TEMPERATURE.RAMP.1.NEXT");
            Assert.Equal("GC: Oven: Temperature: Program(1): Value", step.Name);
            Assert.Equal("50", step.Value);
            Assert.Equal("°C", step.Unit);

            ParameterType[] post = gc.FormatPostRunX(100, UnitsTypes.Temperature);
            // Post-run formatting at 100 in temperature units yields exactly one parameter, the
            // run time, and the text form prints the same 26 minutes.
            Assert.Equal("26", Assert.Single(post).Value);
            AssertLine(gc.FormatPostRun(100, UnitsTypes.Temperature), "Run Time", "26 min");
        }

        [Theory]
        // The ramp text ends its line, so the next parameter starts a line of its own.
        [InlineData(false, @"122 °C for 5 min\r?\nRun Time {2,}26 min\r?\nCryo {2,}Off")]
        // The PCM pressure ramp prints value, rate and time in their own units.
        [InlineData(false, @"0\.145 psi/min to 1\.378 psi for 5 min")]
        // Synthesized multiposition valves carry their method, so position and the rest are printed.
        [InlineData(false, @"Position {2,}1\r?\nBCD Input {2,}Not Inverted\r?\nStep Time {2,}0 s")]
        // Labels in place of raw resource ids.
        [InlineData(true, @"Boot Loader Version {2,}BL0\.0")]
        [InlineData(true, @"Manufacturing ID {2,}CN1234567890")]
        public void EverythingReportsReadRight(bool configuration, string pattern)
        {
            GasChromatograph gc = Everything();
            // The first argument chooses between the configuration report and the method report,
            // and each pattern is matched against the whole text.
            string report = configuration ? gc.GCConfigurationParameters() : gc.ReportParameters();
            Assert.Matches(pattern, report);
        }

        [Theory]
        [InlineData(0, "12.1 pA")]
        [InlineData(3, "42.1 pA")]
        public void FlameDetectorConfigurationTextPrintsTheConfiguredLitOffset(int position, string litOffset)
        {
            // Detector positions 0 and 3 carry different lit offsets, so the line must come from
            // the detector's own configuration and not from a shared value.
            AssertLine(Everything().DetectorAt(position).GCConfigurationParameters(), "Lit Offset", litOffset);
        }

        [Fact]
        public void PcmTemperatureRampPrintsRateInTemperatureUnits()
        {
            GCContextualMethod context = GasChromatograph.SynthesizeWSDLConfiguration();
            // The arguments map to initial 40 with a 1 min hold, and one segment going to 60 at 10
            // per minute with a 2 min hold. The printed lines below pin this order.
            context.method.GC.PCM[0].ChannelA.Setpoints.Temperature = GasChromatograph.MakeRampControl(
                40, 1, OnOffState.On, GasChromatograph.MakeRampSegment(60, 10, 2));
            string report = new GasChromatograph(context).PcmAt(0).ReportParameters();
            Assert.Contains("40 °C for 1 min", report);
            Assert.Contains("10 °C/min to 60 °C for 2 min", report);
        }

        [Fact]
        public void StructuredPcmReportHasChannelATemperatureWithoutAColumn()
        {
            GCContextualMethod context = GasChromatograph.SynthesizeWSDLConfiguration();
            context.method.GC.PCM[0].ChannelA.Setpoints.Temperature = GasChromatograph.MakeRampControl(40, 1, OnOffState.On);
            // This guard confirms that no column is fed from channel A, so the temperature section
            // below cannot come from a column.
            Assert.DoesNotContain(context.configuration.GCConfiguration.Variable.Column, c => c.InletConnection == PneumaticConnectionEnum.PCM1A);

            SectionType channelA = new GasChromatograph(context).PcmAt(0).ReportParametersX().Section[0];
            Assert.Contains(channelA.Section, s => s.ID == "TEMPERATURE");
        }

        [Fact]
        public void AlsWithTowersButNoTrayIsReported()
        {
            GCContextualMethod context = GasChromatograph.SynthesizeWSDLConfiguration();
            // Removing the tray while the configuration still holds towers checks that the ALS
            // section and its FRONTINJ subsection do not depend on a tray.
            context.configuration.GCConfiguration.Fixed.ALS.Tray = null;
            SectionType als = new GasChromatograph(context).ReportParametersStructured().Section.Single(s => s.ID == "ALS");
            Assert.Contains(als.Section, s => s.ID == "FRONTINJ");
        }

        [Fact]
        public void NpdMethodReportHasNoConfigurationLinesAndNoDoubles()
        {
            // Block keeps only the NPD section. Bead voltage belongs to configuration, and the
            // heater and bead lines must each appear once.
            string npd = Block(Everything().ReportParameters(), "No Signal NPD");
            Assert.DoesNotContain("Bead Voltage", npd);
            Assert.Single(Regex.Matches(npd, "^Heater ", RegexOptions.Multiline).Cast<Match>());
            Assert.Single(Regex.Matches(npd, "^Bead ", RegexOptions.Multiline).Cast<Match>());
        }

        [Fact]
        public void StructuredTablesNumberStepsFromOneAndFormatTheSameTwice()
        {
            ReportType report = Everything().ReportParametersStructured();
            string first = report.ToFormattedString();
            string second = report.ToFormattedString();
            // Formatting the same report object twice must give identical text, so
            // ToFormattedString must not change the tree it walks.
            Assert.Equal(first, second);
            // Table rows are printed with one-based step numbers, rate before value for each step.
            Assert.Matches(@"#1 Rate {2,}1 °C/min\r?\n#1 Value {2,}40 °C", first);
            Assert.Matches(@"#2 Rate {2,}2 °C/min", first);
        }

        [Fact]
        public void StructuredInletSectionsHaveOneBasedIds()
        {
            List<ParameterType> flat = Everything().FlattenReport();
            // ".." in an id would mean an empty segment, for example a part whose id part came out
            // empty.
            Assert.DoesNotContain(flat, p => p.ID.Contains(".."));
            // Inlet section ids count from one. INLET3 here is the multimode inlet, whose name
            // drops the position.
            Assert.Equal("Flow", flat.Single(p => p.ID == "GCMethod.INLET1.CONTROL_MODE").Value);
            ParameterType multimode = flat.Single(p => p.ID == "GCMethod.INLET3.CONTROL_MODE");
            Assert.Equal("GC: Multimode: Control Mode", multimode.Name);
        }

        [Fact]
        public void AsSpecifiedSplitSplitlessInletReportsItsGasSaver()
        {
            // The custom configuration pairs a cold split/splitless inlet with a split/splitless
            // inlet in the second slot. The checks look only at the second inlet's gas saver.
            GCContextualMethod context = GasChromatograph.SynthesizeWSDLConfiguration(
                new DeviceTypeID[] { DeviceTypeID.DT_ColdSplitSplitlesInlet, DeviceTypeID.DT_SSInlet },
                new DeviceTypeID[] { DeviceTypeID.TCD, DeviceTypeID.NPD, DeviceTypeID.SCD },
                new PositionID[] { PositionID.p8, PositionID.p13, PositionID.p13 },
                new bool[] { true, false, false }, new bool[] { false, true, false },
                true, true, true, true, true, true, true);
            List<ParameterType> flat = new GasChromatograph(context).FlattenReport();
            Assert.Equal("Off", flat.Single(p => p.ID == "GCMethod.INLET2.GAS_SAVER").Value);
        }

        [Fact]
        public void OvenProgramTextRoundTripKeepsTheProgram()
        {
            GCOven oven = new GCOven(0, "Oven");
            oven.ImportFromContract(GasChromatograph.SynthesizeWSDLConfiguration().method);
            string[] program = oven.OvenProgram;
            // The text program ends with the on/off line, and the synthesized method has the oven
            // on.
            Assert.Equal("OvenOnOff=ON", program[program.Length - 1]);

            // Writing the same lines back and exporting must reproduce the program: on, two ramp
            // steps, the second going to 50, and a post-run value of 35.
            oven.OvenProgram = program;
            Method exported = new Method { GC = new MethodGC() };
            oven.ExportToContract(exported);
            RampControl t = exported.GC.Oven.Setpoints.Temperature;
            Assert.Equal(OnOffState.On, t.State);
            Assert.Equal(2, t.Ramp.Length);
            Assert.Equal(50.0, t.Ramp[1].Next);
            Assert.Equal(35.0, t.PostRunValue);
        }
    }
}
