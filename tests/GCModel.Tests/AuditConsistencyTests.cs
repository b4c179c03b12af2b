/*
 * Exercises two model comparisons: the audit trail that GetAuditTrail builds between two methods,
 * and the graded result of IsConsistentMethod between a method and an instrument configuration.
 * Most tests synthesize a method and clone it through XML. They then change one setting in the
 * clone or in the instrument configuration, and check the trail entries or the grade and report.
 * Trail wraps each side in its own GasChromatograph and returns the entries in order, so
 * assertions such as trail[0] depend on that order.
 */
using System.Collections.Generic;
using System.Linq;
using Agilent.Analytical.GC7890.GCModel;
using Agilent.Analytical.GC7890.GCModel.AuditTrail;
using Agilent.Analytical.WS7890.Client;
using Xunit;

namespace GCModel.Tests
{
    public class AuditConsistencyTests
    {
        // Split/splitless front, purged packed back; FID front, TCD back; one thermal aux.
        private static GCContextualMethod Make(params DeviceTypeID[] detectors)
        {
            // The detector list passes through unchanged, so callers choose each kind; a NONE slot
            // leaves that position empty, and DetectorsArePairedByPosition relies on this.
            return GasChromatograph.SynthesizeWSDLConfiguration(
                new[] { DeviceTypeID.SplitSplitless, DeviceTypeID.PurgedPacked }, detectors,
                new[] { PositionID.p13, PositionID.NONE, PositionID.NONE },
                new[] { true, false, false }, new bool[3], false, false, false, false, false, false, false);
        }

        private static GCContextualMethod Make()
        {
            // Most tests start here, so expected texts such as the back inlet's 122 °C are the
            // synthesized defaults.
            return Make(DeviceTypeID.FID, DeviceTypeID.TCD);
        }

        private static GCContextualMethod Clone(GCContextualMethod context)
        {
            // Serializing and reading back gives a separate object graph, so edits to the copy
            // never reach the source; IdenticalModelsGiveAnEmptyTrail shows the copy compares
            // equal before any edit.
            return Utility.GetFromXml<GCContextualMethod>(Utility.PutToXml(context));
        }

        private static List<AuditTrailEntryType> Trail(GCContextualMethod a, GCContextualMethod b)
        {
            // Entries describe going from a to b, so swapping the arguments turns Added entries
            // into Deleted ones; ToList lets tests index, filter and AddRange the result.
            return new GasChromatograph(a).GetAuditTrail(new GasChromatograph(b)).AuditTrailEntryType.ToList();
        }

        private static string Text(IEnumerable<AuditTrailEntryType> trail)
        {
            // One line per entry, joined by newlines, so a whole trail can be compared with one
            // string and an empty trail gives an empty string.
            return string.Join("\n", trail.Select(e => e.Operation + ": " + e.AuditTrailText));
        }

        private static GasChromatograph.EInconsistency Check(GCContextualMethod made, GC_Configuration instrument,
            out string report, bool suppressMinor = false)
        {
            // IsConsistentMethod takes the report by ref, so it starts from null here; the method
            // goes in as XML text while the instrument stays an object.
            report = null;
            return GasChromatograph.IsConsistentMethod(Utility.PutToXml(made), instrument, ref report, suppressMinor);
        }

        [Fact]
        public void AuditTrailListsAChangedInletTemperatureOnce()
        {
            GCContextualMethod before = Make();
            GCContextualMethod after = Clone(before);
            // Inlet[1] is the back inlet, whose default initial value is 122; Assert.Single fails
            // if the change is listed twice or alongside anything else.
            after.method.GC.Inlet[1].Setpoints.Temperature.InitialValue = 147;

            AuditTrailEntryType entry = Assert.Single(Trail(before, after));
            Assert.Equal(OperationEnum.Changed, entry.Operation);
            Assert.Equal("Back Inlet Heater changed from On 122 °C to On 147 °C", entry.AuditTrailText);
        }

        [Fact]
        public void IdenticalModelsGiveAnEmptyTrail()
        {
            // The parameterless overload builds a fuller instrument, including a back PTV, a QQQ
            // and a PCM, which later tests also use.
            GCContextualMethod everything = GasChromatograph.SynthesizeWSDLConfiguration();
            GCContextualMethod other = Clone(everything);
            // The back inlet is a PTV without a heater: its temperature is not a setting.
            other.method.GC.Inlet[1].Setpoints.Temperature.InitialValue += 20;

            Assert.Empty(Trail(everything, other));
        }

        [Theory]
        [InlineData("gas", "Front Inlet Gas", "Changed: Front Inlet Gas changed from Helium to Hydrogen")]
        [InlineData("column", "Length", "Changed: Column #1 Length changed from 30 m to 40 m")]
        [InlineData("ltm", "LTM", "Changed: Column #1 LTM changed from 100 °C for 0 min to 150 °C for 0 min")]
        [InlineData("apc", "Aux ", "Changed: Aux 2 Pressure changed from 1.465 psi for 0 min to 2.19 psi for 0 min")]
        public void EachDifferenceIsListedOnce(string change, string label, string expected)
        {
            GCContextualMethod before = Make();
            GC_ColumnInfo column = before.configuration.GCConfiguration.Variable.Column[0];
            // The heater zone and LTM setpoint go in before cloning, so both sides have an LTM and
            // only its temperature differs between them.
            if (change == "ltm")
            {
                column.HeaterID = ThermalZoneID.ThermalZoneIDZ1;
                before.method.GC.Column[0].LTM = new ColumnMethodLTM { Temperature = new RampControl { InitialValue = 100, State = OnOffState.On } };
            }
            // Aux channel 1 feeds column 1, whose own setpoints cover it.
            column.InletConnection = change == "apc" ? PneumaticConnectionEnum.AuxPressure1 : column.InletConnection;
            GCContextualMethod after = Clone(before);
            switch (change)
            {
                case "gas":
                    after.configuration.GCConfiguration.Variable.Inlet[0].Gas = GasID.Hydrogen;
                    break;
                case "column":
                    after.configuration.GCConfiguration.Variable.Column[0].NominalLength = 40;
                    break;
                case "ltm":
                    after.method.GC.Column[0].LTM.Temperature.InitialValue = 150;
                    break;
                // Both aux pressures rise by 50000 microbar, about 0.725 psi, so Aux 2 goes from
                // 1.465 to 2.19 psi; the expected text names only Aux 2, because channel 1 now
                // feeds column 1.
                case "apc":
                    after.method.GC.AuxPressure[0].Pressure.InitialValue += 50000;
                    after.method.GC.AuxPressure[1].Pressure.InitialValue += 50000;
                    break;
            }

            List<AuditTrailEntryType> trail = Trail(before, after);
            // Matching at the start or after a space lets a label such as "Aux " find "Aux 2
            // Pressure"; Assert.Single fails when more than one entry carries the label.
            AuditTrailEntryType entry = Assert.Single(trail, e => e.AuditTrailText.StartsWith(label) || e.AuditTrailText.Contains(" " + label));
            Assert.Equal(expected, entry.Operation + ": " + entry.AuditTrailText);
        }

        [Fact]
        public void DetectorsArePairedByPosition()
        {
            // Back TCD removed, aux NPD added: no change is made up between the two.
            List<AuditTrailEntryType> trail = Trail(Make(DeviceTypeID.FID, DeviceTypeID.TCD, DeviceTypeID.NONE),
                Make(DeviceTypeID.FID, DeviceTypeID.NONE, DeviceTypeID.NPD));

            // Removing the back detector also clears column 2's outlet connection, which shows up
            // as one Changed entry.
            Assert.Equal("Changed: Column 2 Out changed from Back Detector to None", Text(trail.Where(e => e.Operation == OperationEnum.Changed)));
            Assert.Equal("Deleted: Detector deleted", Text(trail.Where(e => e.Operation == OperationEnum.Deleted)));
            List<AuditTrailEntryType> added = trail.Where(e => e.Operation == OperationEnum.Added).ToList();
            // An added detector is listed as an empty header entry, then one entry per setting,
            // each naming the aux position and kind.
            Assert.Equal("Detector added: ", added[0].AuditTrailText);
            Assert.Contains(added, e => e.AuditTrailText == " Aux Detector 1 NPD Bead added: Off ");
            Assert.All(added.Skip(1), e => Assert.Contains(" Aux Detector 1 NPD ", e.AuditTrailText));
            // The total count proves there is exactly one Changed and one Deleted entry, so no
            // change is made up between the removed TCD and the added NPD.
            Assert.Equal(trail.Count, added.Count + 2);
        }

        [Theory]
        [InlineData(false, "Deleted: Mini Sample Station deleted")]
        [InlineData(true, "Added: Mini Sample Station added: ")]
        public void MiniSampleStationIsCompared(bool added, string expected)
        {
            // The final argument is the only difference between the two methods, so every entry
            // comes from the mini sample station.
            GCContextualMethod with = GasChromatograph.SynthesizeWSDLConfiguration(new[] { DeviceTypeID.SplitSplitless },
                new[] { DeviceTypeID.FID }, new PositionID[3], new bool[3], new bool[3], false, false, false, false, false, false, true);
            GCContextualMethod without = GasChromatograph.SynthesizeWSDLConfiguration(new[] { DeviceTypeID.SplitSplitless },
                new[] { DeviceTypeID.FID }, new PositionID[3], new bool[3], new bool[3], false, false, false, false, false, false, false);

            List<AuditTrailEntryType> trail = added ? Trail(without, with) : Trail(with, without);
            Assert.Equal(expected, trail[0].Operation + ": " + trail[0].AuditTrailText);
            // Adding lists the header and three setting entries, four in all; deleting lists only
            // the single deletion.
            Assert.Equal(added ? 4 : 1, trail.Count);
        }

        [Theory]
        [InlineData(DeviceTypeID.SplitSplitless, true, "Changed: Front Inlet Track Oven changed from Yes to No\nAdded: Front Inlet Heater added: On    80°C")]
        [InlineData(DeviceTypeID.CoolOnColumn, false, "Changed: Front Inlet Track Oven changed from No to Yes")]
        public void TrackOvenChangeIsListedOnce(DeviceTypeID inlet, bool tracking, string expected)
        {
            GCContextualMethod before = GasChromatograph.SynthesizeWSDLConfiguration(new[] { inlet, DeviceTypeID.SplitSplitless },
                new[] { DeviceTypeID.FID }, new PositionID[3], new bool[3], new bool[3], false, false, false, false, false, false, false);
            // Tracking is set before cloning, so the clone starts with the same state and the flip
            // is the intended difference.
            before.method.GC.Inlet[0].Setpoints.COCTrackOven = tracking;
            GCContextualMethod after = Clone(before);
            after.method.GC.Inlet[0].Setpoints.COCTrackOven = !tracking;
            after.method.GC.Inlet[0].Setpoints.Temperature.InitialValue = 80;
            // Going from not tracking to tracking, both sides get 80 °C, so the temperature adds
            // no entry; going the other way, the heater appears as added at 80 °C in the expected
            // text.
            if (!tracking)
            {
                before.method.GC.Inlet[0].Setpoints.Temperature.InitialValue = 80;
            }

            // Mode entries are filtered out, so the expected text holds only the track oven change
            // and the heater.
            Assert.Equal(expected, Text(Trail(before, after).Where(e => !e.AuditTrailText.Contains(" Mode "))));
        }

        [Fact]
        public void EachEntryCarriesTheOperationItsTextNames()
        {
            // Everything against a bare instrument deletes parts, parameters, rows and tables; a
            // column losing its outlet segment deletes a segment.
            GCContextualMethod compound = Make();
            // Both segments are set before cloning, so the copy differs only by losing its outlet
            // segment, which should read as a deletion.
            compound.configuration.GCConfiguration.Variable.Column[0].InSegment = new ColumnSegment { NominalLength = 1, NominalDiameter = 0.25e-3 };
            compound.configuration.GCConfiguration.Variable.Column[0].OutSegment = new ColumnSegment { NominalLength = 2, NominalDiameter = 0.25e-3 };
            GCContextualMethod single = Clone(compound);
            single.configuration.GCConfiguration.Variable.Column[0].OutSegment = null;

            // A PTV2 inlet losing its post-run total flow.
            GCContextualMethod ptv2 = Make();
            // The back inlet becomes a PTV2 with a post-run total flow of 30 mL/min on the source
            // side.
            ptv2.configuration.GCConfiguration.Fixed.Inlet[1].TypeID = DeviceTypeID.PTV2;
            ptv2.method.GC.PostRunHoldTime = 5;
            ptv2.method.GC.Inlet[1].Setpoints.PostRun = new InletMethodSetpointsPostRun { TotalFlow = 30 };
            ptv2.method.GC.Inlet[1].Setpoints.Cryo = new CryoControl();
            ptv2.method.GC.Inlet[1].Setpoints.GasSaver = new InletGasSaverControl();
            GCContextualMethod ptv2Off = Clone(ptv2);
            // A post-run total flow dropped to zero is reported as the parameter deleted, not as a
            // change from 30 to 0.
            ptv2Off.method.GC.Inlet[1].Setpoints.PostRun.TotalFlow = 0;

            // Comparing the full instrument with a bare one deletes parts, parameters, rows and
            // tables, so one trail covers many deletion texts.
            List<AuditTrailEntryType> trail = Trail(GasChromatograph.SynthesizeWSDLConfiguration(), GasChromatograph.SynthesizeBarebonesGC());
            trail.AddRange(Trail(compound, single));
            trail.AddRange(Trail(ptv2, ptv2Off));

            Assert.Contains(trail, e => e.AuditTrailText == "Front Injector Injection Mode deleted");
            Assert.Contains(trail, e => e.AuditTrailText == "Column #1 Outlet Segment deleted");
            Assert.Contains(trail, e => e.AuditTrailText == "Back Inlet Post Run Total Flow deleted");
            // Each entry's operation must agree with its wording: text ending " deleted" is
            // Deleted, text containing " added: " is Added, and anything else is Changed.
            Assert.All(trail, e => Assert.Equal(
                e.AuditTrailText.EndsWith(" deleted") ? OperationEnum.Deleted
                : e.AuditTrailText.Contains(" added: ") ? OperationEnum.Added : OperationEnum.Changed, e.Operation));
        }

        [Fact]
        public void CollisionGasChangeNamesTheConfiguredGas()
        {
            GCContextualMethod before = GasChromatograph.SynthesizeWSDLConfiguration();
            GCContextualMethod after = Clone(before);
            // Only the nitrogen/argon field changes, yet the expected text names helium, the
            // collision gas the configuration holds, with values going from 1.2 to 1.5.
            after.method.GC.QQQ.FlowN2Ar = 1.5;

            Assert.Equal("Changed: QQQ Collision Cell EPC High Purity Helium Collision Gas changed from On 1.2 mL to On 1.5 mL",
                Text(Trail(before, after)));
        }

        [Fact]
        public void RampWhereThereWasNoneListsItsSteps()
        {
            GCContextualMethod before = GasChromatograph.SynthesizeWSDLConfiguration();
            // With no temperature control on the source side, the added ramp is listed step by
            // step rather than as a changed value.
            before.method.GC.PCM[0].ChannelA.Setpoints.Temperature = null;
            GCContextualMethod after = Clone(before);
            after.method.GC.PCM[0].ChannelA.Setpoints.Temperature = GasChromatograph.MakeRampControl(40, 1, OnOffState.On,
                GasChromatograph.MakeRampSegment(60, 10, 2));

            // The ramp segment is listed as index 1, with rate, target and hold; reversing the
            // comparison lists the same index as deleted.
            Assert.Equal("Added: PCM A Channel A[1] added: 10 °C/min to 60 °C for 2 min", Text(Trail(before, after)));
            Assert.Equal("Deleted: PCM A Channel A[1] deleted", Text(Trail(after, before)));
        }

        [Fact]
        public void MethodIsConsistentWithItsOwnInstrumentAndNotWithOneMissingADetector()
        {
            GCContextualMethod made = Make();
            string report;

            // A clone of the method's own configuration must give None and an empty report, not a
            // null one.
            Assert.Equal(GasChromatograph.EInconsistency.None, Check(made, Clone(made).configuration.GCConfiguration, out report));
            Assert.Equal(string.Empty, report);

            GC_Configuration missing = Make(DeviceTypeID.FID, DeviceTypeID.NONE).configuration.GCConfiguration;
            // A missing detector counts as missing equipment, so the result is Major and the
            // report shows a Present row reading Yes against No.
            Assert.Equal(GasChromatograph.EInconsistency.Major, Check(made, missing, out report));
            Assert.Contains("Detector 2" + System.Environment.NewLine + "Present                                 Yes                 No", report);
        }

        [Theory]
        [InlineData("gas", false, GasChromatograph.EInconsistency.None)]
        [InlineData("gas", true, GasChromatograph.EInconsistency.Minor)]
        [InlineData("cryo", false, GasChromatograph.EInconsistency.Minor)]
        [InlineData("cryo+gas+apcgas", true, GasChromatograph.EInconsistency.Minor)]
        [InlineData("cryo+apc", false, GasChromatograph.EInconsistency.Major)]
        [InlineData("noals", false, GasChromatograph.EInconsistency.Major)]
        public void DifferencesAreGradedByWeight(string changes, bool suppressMinor, GasChromatograph.EInconsistency expected)
        {
            // Gas differences count only when the caller asks (the default resolution uses the
            // method's gases); each small difference weighs 1, missing equipment weighs 10000.
            GCContextualMethod made = Make();
            // The instrument starts as a clone of the method's own configuration, so only the
            // listed changes differ.
            GC_Configuration instrument = Clone(made).configuration.GCConfiguration;
            string[] parts = changes.Split('+');
            // Gas differences are graded only when suppressMinor is true; a cryo difference counts
            // as Minor either way.
            if (parts.Contains("gas")) instrument.Variable.Inlet[0].Gas = GasID.Hydrogen;
            if (parts.Contains("cryo")) instrument.Variable.Inlet[0].CryoType = CryoTypeID.LN2;
            if (parts.Contains("apcgas")) instrument.Variable.APC[0].Channel[1].Gas = GasID.Nitrogen;
            // Cutting the aux pressure controller off from the GC makes it missing equipment,
            // which outweighs the cryo difference and gives Major.
            if (parts.Contains("apc")) instrument.Fixed.APC[0].ConfiguredForGC = false;
            if (parts.Contains("noals")) instrument.Fixed.ALS = null;

            string report;
            Assert.Equal(expected, Check(made, instrument, out report, suppressMinor));
            // The report must not contain " at ", and it has a Cryo Type row exactly when cryo
            // differs.
            Assert.DoesNotContain(" at ", report);
            Assert.Equal(parts.Contains("cryo"), report.Contains("Cryo Type                               None                LN2"));
        }

        [Theory]
        [InlineData("aux")]
        [InlineData("als")]
        [InlineData("back tower")]
        public void InstrumentWithoutAPartIsConsistentWithItsOwnMethod(string absent)
        {
            GCContextualMethod made = Make();
            GC_Configuration config = made.configuration.GCConfiguration;
            switch (absent)
            {
                // The aux heater is dropped from the fixed and variable configuration and from the
                // method together, so no side still refers to it.
                case "aux":
                    config.Fixed.AuxHeater = null;
                    config.Variable.AuxHeater = null;
                    made.method.GC.AuxThermalZone = null;
                    break;
                case "als":
                    config.Fixed.ALS = null;
                    config.Variable.ALS = null;
                    break;
                // Only the back injector is dropped; the rest of the sampler stays.
                default:
                    config.Fixed.ALS.BackInjector = null;
                    break;
            }

            string report;
            // The parts were removed from made's own configuration before cloning, so both method
            // and instrument lack them and must still match.
            Assert.Equal(GasChromatograph.EInconsistency.None, Check(made, Clone(made).configuration.GCConfiguration, out report));
            Assert.Equal(string.Empty, report);
        }

        [Fact]
        public void BadXmlCannotBeChecked()
        {
            GC_Configuration instrument = Make().configuration.GCConfiguration;
            string report = null;

            // Truncated XML cannot be read back: RehydrateContext returns null, the check grades
            // it Major, and the report holds one fixed line ending in a newline.
            Assert.Null(GasChromatograph.RehydrateContext("<GCContextualMethod", instrument));
            Assert.Equal(GasChromatograph.EInconsistency.Major,
                GasChromatograph.IsConsistentMethod("<GCContextualMethod", instrument, ref report));
            Assert.Equal("Method consistency check not possible" + System.Environment.NewLine, report);
        }
    }
}
