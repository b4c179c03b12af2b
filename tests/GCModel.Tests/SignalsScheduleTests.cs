/*
 * Tests that the model lists the signals, signal events and injection points of a synthesized
 * instrument, and that it formats runtime events and signal event labels. They also test that a
 * weekly power schedule converts to timed wake and sleep entries and back. Each test builds a
 * GasChromatograph from a synthesized configuration or calls static helpers directly. Results are
 * compared as joined strings, so one assertion checks both the order and the text of every item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Agilent.Analytical.GC7890.GCModel;
using Agilent.Analytical.GC7890.GCModel.Reporting;
using Agilent.Analytical.WS7890.Client;
using Agilent.RapidControl.DataInterfaces;
using Xunit;

namespace GCModel.Tests
{
    public class SignalsScheduleTests
    {
        /// <summary>Everything, or a 7890B with front and back FIDs and gas sampling valves in slots 2 and 4.</summary>
        private static GasChromatograph Build(string model)
        {
            if (model == "everything")
            {
                return new GasChromatograph(GasChromatograph.SynthesizeWSDLConfiguration());
            }
            return new GasChromatograph(GasChromatograph.SynthesizeWSDLConfiguration(
                new DeviceTypeID[] { DeviceTypeID.SplitSplitless, DeviceTypeID.SplitSplitless },
                new DeviceTypeID[] { DeviceTypeID.FID, DeviceTypeID.FID },
                new PositionID[3], new bool[3], new bool[3],
                new ValveType[] { ValveType.None, ValveType.None, ValveType.None, ValveType.None, ValveType.None,
                    ValveType.Other, ValveType.None, ValveType.None, ValveType.None,
                    ValveType.Switching, ValveType.GasSampling, ValveType.None, ValveType.GasSampling }));
        }

        /// <summary>
        /// Calls the day factory for indexes 0 through 6, so the array is ordered from Sunday to
        /// Saturday.
        /// </summary>
        private static PowerOptionDay[] Week(Func<int, PowerOptionDay> day)
        {
            return Enumerable.Range(0, 7).Select(day).ToArray();
        }

        private static PowerOptionDay Day(int i, bool wakes, int wakeHour, bool sleeps, int sleepHour)
        {
            // The index is cast straight to DayOfWeek, so 0 is Sunday and 6 is Saturday; the hours
            // become TimeSpans.
            return new PowerOptionDay((DayOfWeek)i, wakes, TimeSpan.FromHours(wakeHour), sleeps, TimeSpan.FromHours(sleepHour));
        }

        [Theory]
        [InlineData("everything",
            "No Signal|-|Front Signal (FID)|Back Signal (NCD)|Aux Signal (TCD)|Aux 2 Signal (FPD)|-|",
            "Delay|HydrogenSensorFlow|ReverseSignalSign|Zero|Switch To: Front Signal (FID)|Switch To: Back Signal (NCD)|Switch To: Aux Signal (TCD)|Switch To: Aux 2 Signal (FPD)",
            true, false)]
        [InlineData("fidfid",
            "No Signal|-|Front Signal (FID)|Front - Back Signal (FID)|Back Signal (FID)|Back - Front Signal (FID)|-|",
            "Delay|HydrogenSensorFlow|ReverseSignalSign|Zero|Switch To: Front Signal (FID)|Switch To: Front - Back Signal (FID)|Switch To: Back Signal (FID)|Switch To: Back - Front Signal (FID)",
            false, true)]
        public void SignalsListTheConfiguredDetectorsAndParts(string model, string menu, string events, bool valveBox, bool ovenHeater)
        {
            GasChromatograph gc = Build(model);

            // A fresh ToolStrip and a do-nothing click handler are enough, because only the
            // returned items are inspected.
            ToolStripItemCollection items = gc.GetSignalsMenu(new ToolStrip(), (s, e) => { });
            // Separators become "-". The menu is "No Signal", a separator, one item per signal, a
            // separator, and a final item with empty text, so the joined string ends in "|".
            Assert.Equal(menu, string.Join("|", items.Cast<ToolStripItem>().Select(i => i is ToolStripSeparator ? "-" : i.Text)));
            Assert.Equal(events, string.Join("|", gc.AvailableSignalEvents.Select(e => e.ToString())));

            // The menu carries the tree's signals; the supported list is the tree's leaves in order.
            List<SignalSourceInfo> supported = new List<SignalSourceInfo>();
            gc.GetSupportedSignals(supported);
            // The first signal item sits at index 2, after "No Signal" and the separator, and its
            // Tag must be the same object as the first supported signal.
            Assert.Same(items[2].Tag, supported[0]);
            Assert.Equal(SignalSourceModuleID.Det1Signal, supported[0].P0);
            Assert.Equal(valveBox, supported.Any(s => s.P0 == SignalSourceModuleID._VALVEB0_HEATER0 && s.P2 == SignalSourceSignalID._TEMPERATURE));
            // Everything is a 7820A, whose oven is not installable and offers no heater signals.
            Assert.Equal(ovenHeater, supported.Any(s => s.P0 == SignalSourceModuleID.Oven && s.P2 == SignalSourceSignalID._TEMPERATURE));
            // The last menu item is the parts submenu, and it lists "Valve Box" only when the
            // configuration has one.
            ToolStripMenuItem parts = (ToolStripMenuItem)items[items.Count - 1];
            Assert.Equal(valveBox, parts.DropDownItems.Cast<ToolStripItem>().Any(i => i.Text == "Valve Box"));
        }

        [Fact]
        public void DetectorSignalFromTheTreeIsReportedAtItsDataRate()
        {
            GasChromatograph gc = Build("fidfid");
            List<SignalSourceInfo> supported = new List<SignalSourceInfo>();
            gc.GetSupportedSignals(supported);
            // Puts the first tree signal into the method's first signal slot, so the report has to
            // describe a signal that came from the tree.
            gc.ContextualMethod.supplement.signal[0] = supported[0];

            string report = gc.ReportParameters();
            Assert.Contains("Signal #1: Front Signal", report);
            Assert.DoesNotContain("Detector #50", report);
        }

        [Theory]
        [InlineData("everything", "Injector:Front/Front,Back/Back;Valve:Valve1/Valve 1;MSS:MSS/Front")]
        [InlineData("fidfid", "Injector:Front/Front,Back/Back;Valve:Valve2/Valve 2,Valve4/Valve 4")]
        public void InjectorInfoListsInjectorsGasSamplingValvesAndMss(string model, string expected)
        {
            IRCInjectorInfo info;
            Build(model).GetInjectorInfo(out info);

            // Renders each location as "LocationID:ID/Name,..." and joins the locations with ";".
            // For example, the fidfid case gives "Valve:Valve2/Valve 2,Valve4/Valve 4".
            Assert.Equal(expected, string.Join(";", info.InjectLocation.Select(l => l.LocationID + ":" +
                string.Join(",", l.InjectorDescriptions.Select(d => d.ID + "/" + d.Name)))));
        }

        [Theory]
        [InlineData("never", "Never Standby", "")]
        [InlineData("same", "Same Schedule 7 Days a Week",
            "W420,S1140,W1860,S2580,W3300,S4020,W4740,S5460,W6180,S6900,W7620,S8340,W9060,S9780")]
        [InlineData("weekdays", "Weekday Schedule, Weekend Off", "W420,S1140,W1860,S2580,W3300,S4020,W4740,S5460,W6180,S6900")]
        [InlineData("weekend", "Weekday and Weekend Schedules",
            "W420,S1140,W1860,S2580,W3300,S4020,W4740,S5460,W6180,S6900,W7740,S7920,W9180,S9360")]
        [InlineData("custom", "Custom Schedule", "W360,S7080")]
        public void ScheduleConvertsAWeekToEntriesAndBack(string name, string type, string entries)
        {
            PowerOptionDay[] week;
            // Each case builds one schedule pattern. The default "custom" case wakes only on
            // Monday (index 1) at 6 and sleeps only on Friday (index 5) at 22.
            switch (name)
            {
                case "never": week = Week(i => Day(i, false, 0, false, 0)); break;
                case "same": week = Week(i => Day(i, true, 7, true, 19)); break;
                case "weekdays": week = Week(i => i == 0 || i == 6 ? Day(i, false, 0, false, 0) : Day(i, true, 7, true, 19)); break;
                case "weekend": week = Week(i => i == 0 || i == 6 ? Day(i, true, 9, true, 12) : Day(i, true, 7, true, 19)); break;
                default: week = Week(i => Day(i, i == 1, 6, i == 5, 22)); break;
            }
            PowerScheduleType t = InstrumentSchedule.DetermineType(week);
            Assert.Equal(type, InstrumentSchedule.FormatScheduleType(t));

            // Only RunConditioning is set, and the assertion below checks that each wake entry
            // carries it as RunConditioningMethod.
            InstrumentScheduleEntryType[] wsdl = InstrumentSchedule.UIScheduleToWSDLSchedule(week,
                new InstrumentSchedule.WakeOptions { RunConditioning = true }, null);
            // Entry times are minutes counted from Monday 00:00. A Monday 7:00 wake is W420 and a
            // Monday 19:00 sleep is S1140. Tuesday adds 1440, giving W1860. Saturday 9:00 in the
            // weekend case is 5 × 1440 + 540 = W7740. For custom, Friday 22:00 is 4 × 1440 + 1320
            // = S7080.
            Assert.Equal(entries, string.Join(",", wsdl.Select(e => (e.Action == InstrumentScheduleOperationType.WAKE ? "W" : "S") + e.Time)));
            Assert.All(wsdl.Where(e => e.Action == InstrumentScheduleOperationType.WAKE), e => Assert.True(e.RunConditioningMethod));

            // Converting back has to give the same schedule type and the same days in Sunday-first
            // order.
            PowerOptionDay[] back = InstrumentSchedule.WSDLScheduleToUISchedule(wsdl, new List<InstrumentScheduleEntryType>()).ToArray();
            Assert.Equal(t, InstrumentSchedule.DetermineType(back));
            for (int i = 0; i < 7; i++)
            {
                Assert.Equal((DayOfWeek)i, back[i].Index);
                // A day that does not wake comes back with a zero wake time, whatever the original
                // day held; the same holds for sleep times.
                Assert.Equal(week[i].WakesToday ? week[i].WakeTime : TimeSpan.Zero, back[i].WakeTime);
                Assert.Equal(week[i].SleepsToday ? week[i].SleepTime : TimeSpan.Zero, back[i].SleepTime);
            }
        }

        [Fact]
        public void ScheduleReportTakesTheWakeOptionsFromTheWakeEntries()
        {
            GasChromatograph gc = Build("fidfid");
            // Stores a seven-day schedule with two wake options set, so the report has to read
            // them back from the stored wake entries.
            gc.ContextualMethod.configuration.InstrumentSchedule = InstrumentSchedule.UIScheduleToWSDLSchedule(
                Week(i => Day(i, true, 7, true, 19)), new InstrumentSchedule.WakeOptions { RunConditioning = true, WakeToActive = true }, null);

            SectionType schedule = gc.GCConfigurationParametersStructured(true).Section.Single(s => s.ID == "SCHEDULE");
            // The SCHEDULE section's values are the schedule type followed by one "Yes" for each
            // of the two wake options set.
            Assert.Equal("Same Schedule 7 Days a Week|Yes|Yes", string.Join("|", schedule.Parameter.Select(p => p.Value)));
        }

        [Theory]
        [InlineData(EventType.EndOfRun, 0, 1.0, "End of Run: On")]
        [InlineData(EventType.Valve, 3, 0.0, "Valve[Valve 3]: Off")]
        [InlineData(EventType.AnalogOutput0, 1, 2.0, "Analog Output Signal[Analog Output Signal 1]: Aux Detector 1")]
        [InlineData(EventType.AnalogOutput0, 1, 9.0, "Analog Output Signal[Analog Output Signal 1]: Unknown")]
        [InlineData(EventType.AnalogOutput1, 2, 0.0, "Analog Output Zero[Analog Output Signal 2]: On")]
        [InlineData(EventType.MultiPositionValve, 0, 3.7, "Multiposition Valve[Multiposition Valve 7]: 3")]
        [InlineData(EventType.FrontInlet, 1, 2.5, "Inlet Flow[Back Inlet]: 2.5 mL/min")]
        [InlineData(EventType.ThermalAux, 0, 250.0, "Thermal Aux[Thermal Aux 1]: 250 °C")]
        [InlineData(EventType.OvenTemp, 0, 25.0, "Oven Temperature[0]: 25")]
        public void RuntimeEventsAreFormattedByType(EventType type, int position, double value, string expected)
        {
            // The expected strings show several mappings. AnalogOutput0 maps value 2 to "Aux
            // Detector 1" and an unmapped 9 to "Unknown". A multiposition valve value of 3.7
            // prints as 3. A FrontInlet event at position 1 is labelled Back Inlet. An oven
            // temperature prints with no unit.
            Assert.Equal(expected, GasChromatograph.FormatRTE(new RuntimeEvent { Type = type, Position = position, Value = value }));
        }

        [Fact]
        public void SignalEventItemsShowTheirLabels()
        {
            // Plain events print their labels, and an item built with a name prints as "Switch To:
            // " followed by that name.
            Assert.Equal("Delay|Freeze|Resume|Zero|ReverseSignalSign|Switch To: Back Signal", string.Join("|",
                new[] { new SignalEventItem(SignalEvents.SignalDelayCalc), new SignalEventItem(SignalEvents.Freeze),
                    new SignalEventItem(SignalEvents.Resume), new SignalEventItem(SignalEvents.ZeroSignal),
                    new SignalEventItem(SignalEvents.ReverseSignalSign), new SignalEventItem("Back Signal", SignalEvents.Det3Signal) }
                .Select(e => e.ToString())));
        }
    }
}
