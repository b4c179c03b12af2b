/*
 * Builds the GC's method and configuration reports in two forms: structured ReportType/SectionType
 * trees and plain text. Each report starts from the GC's own component list (m_parts), asks each
 * non-null part for its section or text, and then appends the GC-level pieces: valves, signals and
 * run-time events. Null sections and empty strings are dropped through ListAccumulate and
 * SBAccumulate. Special methods are reported by pointing the shared context's method at each one
 * in turn, building a temporary GasChromatograph on that context, and restoring the context
 * afterwards. The run-event helpers turn RuntimeEvent records into position and setpoint text for
 * both report forms.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;   
using System.Text;
using System.Windows.Forms;
using Agilent.Analytical.UIShared;   
using Agilent.Analytical.WS7890.Client;   
using Agilent.Analytical.GC7890.GCModel.Reporting;
using Agilent.Analytical.GC7890.GCModel.AuditTrail;

namespace Agilent.Analytical.GC7890.GCModel
{
    public partial class GasChromatograph : GCComponent, IDisposable
    {
        /// <summary>
        /// Assembles the configuration report with sections in a fixed order: firmware CONFIG, then
        /// one section per component, then GCxGC and hydrogen sensor if present. When
        /// FullConfiguration is true, COMMUNICATION and OPTIONS are moved to the front, and on a
        /// 7890B the schedule and special-method sections are added at the end.
        /// </summary>
        public ReportType GCConfigurationParametersStructured(bool FullConfiguration = false)
        {
            ReportType rpt = new ReportType();
            rpt.ID = "GCConfig";
            rpt.Name = u18N.GC;
            rpt.ModuleDisplayName = Utility.GetModelNumberFull (m_context);
            rpt.ModuleType = "GC";
            List<SectionType> sections = new List<SectionType>();

            SectionType s1 = new SectionType();
            s1.ID = "CONFIG";
            s1.Name = u18N.CR_GCConfiguration;
            List<ParameterType> configParameters = new List<ParameterType>();
            // The three firmware fields and the cryo type get an empty second argument, while the
            // serial number below uses the two-argument constructor.
            configParameters.Add(new ParameterType("CR_Version", String.Empty, m_context.configuration.GCConfiguration.Fixed.FWRevision.Manufacturing));
            configParameters.Add(new ParameterType("CR_BootLoader", String.Empty, m_context.configuration.GCConfiguration.Fixed.FWRevision.BootLoader));
            configParameters.Add(new ParameterType("CR_Application", String.Empty, m_context.configuration.GCConfiguration.Fixed.FWRevision.GCApplication));
            configParameters.Add(new ParameterType("CR_CryoType", String.Empty, GCLists.CryoTypeIds.Display(m_context.configuration.GCConfiguration.Fixed.CryoType)));
            // The serial number row is added only when a non-empty serial is known, so a GC
            // without one simply lacks that parameter.
            if (!String.IsNullOrEmpty(m_context.configuration.ConnectionSettings.SerialNumber))
            {
                configParameters.Add(new ParameterType ("SERIAL_NUMBER", m_context.configuration.ConnectionSettings.SerialNumber));
            }
            s1.Parameter = configParameters.ToArray();
            sections.Add(s1);

            foreach (GCComponent g in m_parts)
            {
                // The try is inside the loop, so a part that throws is logged as a warning and
                // skipped while the remaining parts still report.
                try
                {
                    if (null != g)
                    {
                        // A part returning null adds nothing, because ListAccumulate ignores null
                        // values.
                        ListAccumulate<SectionType>(sections, g.GCConfigurationParametersX());
                    }
                }
                catch (Exception ex)
                {
                    tsGC.TraceEvent(TraceEventType.Warning, 1, ex.ToString());
                }
            }
            
            // The GCxGC valve section needs both a configured valve object and ConfiguredForGC; a
            // valve that exists but is not set up for this GC is left out.
            if (null != m_context.configuration.GCConfiguration.Fixed.GCxGCValve && m_context.configuration.GCConfiguration.Fixed.GCxGCValve.ConfiguredForGC)
            {
                SectionType s = new SectionType();
                s.ID = "GCXGC";
                s.Name = u18N.VALVE_GCxGC;
                s.Parameter = new ParameterType[] { new ParameterType("PRESENT", String.Empty, u18N.YES)};
                sections.Add(s);
            }

            // The hydrogen sensor is reported only when the optional flag is both specified and
            // true; an unspecified flag counts as absent.
            if (m_context.configuration.GCConfiguration.Fixed.HydrogenSensorPresentSpecified && m_context.configuration.GCConfiguration.Fixed.HydrogenSensorPresent)
            {
                SectionType s = new SectionType();
                s.ID = "HYDROGENSENSOR";
                s.Name = u18N.HYDROGEN_SENSOR;
                List<ParameterType> l2 = new List<ParameterType>();
                l2.Add(new ParameterType("PRESENT", String.Empty, u18N.YES));
                s.Parameter = l2.ToArray();
                sections.Add(s);
            }

            if (FullConfiguration)
            {
                {
                    SectionType s = new SectionType();
                    s.Name = u18N.COMMUNICATION;
                    s.ID = "COMMUNICATION";
                    s.Parameter = new ParameterType[] {
                        new ParameterType ("CR_ConnectionType", m_context.configuration.ConnectionSettings.TypeOfConnection.ToString()), 
                        new ParameterType ("CR_Address", m_context.configuration.ConnectionSettings.ConnectionSpecification)
                    };
                    
                    SectionType s2 = new SectionType();
                    s2.Name = u18N.OPTIONS;
                    s2.ID = "OPTIONS";
                    ParameterType keyboardLock = new ParameterType ();
                    keyboardLock.ID = "KEYBOARD_LOCK";
                    keyboardLock.Name = u18N.KEYBOARD_LOCK;
                    // The extended three-way lock setting wins over the legacy boolean when it is
                    // specified. An extended value outside the three cases leaves
                    // keyboardLock.Value unset.
                    if (m_context.configuration.KeyboardLockedExtendedSpecified ) {
                        switch (m_context.configuration.KeyboardLockedExtended) 
                        {
                            case WS7890.Client.KeyboardLockOptions.Requested:
                                keyboardLock.Value = u18N.AlwaysLockKeyboard;
                                break;
                            case WS7890.Client.KeyboardLockOptions.RunningMethod:
                                keyboardLock.Value = u18N.LockKeyboardDuringRun;
                                break;
                            case WS7890.Client.KeyboardLockOptions.Unlocked:
                                keyboardLock.Value = u18N.NeverLockKeyboard;
                                break;
                            default:
                                break;
                        }
                    } else {
                        keyboardLock.Value = m_context.configuration.KeyboardLocked ? u18N.ON : u18N.OFF;
                    }
                    // The prep-run flag is inverted: NoPrepOnManual true shows OFF, and false
                    // shows ON.
                    s2.Parameter = new ParameterType[] { keyboardLock, new ParameterType ("PREP_RUN_ON_MANUAL_REQUEST", m_context.configuration.NoPrepOnManual ? u18N.OFF : u18N.ON) };
                           
                    // The sections gathered so far are copied aside, the list is cleared, and they
                    // are re-added after s and s2. For example, [CONFIG, Inlet, Oven] becomes
                    // [COMMUNICATION, OPTIONS, CONFIG, Inlet, Oven].
                    List<SectionType> gathered = new List<SectionType>(sections);
                    sections.Clear();
                    sections.Add(s);
                    sections.Add(s2);
                    sections.AddRange(gathered);
                    gathered.Clear();
                }

                if (Utility.Is7890B(m_context)) {
                    // Each special-method section needs a non-null holder and, except for MSVENT,
                    // a non-null inner Method. MSVENT is checked only for its holder.
                    if (null != m_context.configuration.InstrumentSchedule && m_context.configuration.InstrumentSchedule.Length > 0) {
                        sections.Add(FormatInstrumentScheduleXML(m_context.configuration.InstrumentSchedule));
                    }
                    if (null != m_context.configuration.SleepMethod && null != m_context.configuration.SleepMethod.Method)
                    {
                        sections.Add(FormatSpecialMethodXML(m_context, m_context.configuration.SleepMethod, SpecialMethodType.SLEEP));
                    }
                    if (null != m_context.configuration.WakeMethod && null != m_context.configuration.WakeMethod.Method)
                    {
                        sections.Add(FormatSpecialMethodXML(m_context, m_context.configuration.WakeMethod, SpecialMethodType.WAKE));
                    }
                    if (null != m_context.configuration.ConditioningMethod && null != m_context.configuration.ConditioningMethod.Method)
                    {
                        sections.Add(FormatSpecialMethodXML(m_context, m_context.configuration.ConditioningMethod, SpecialMethodType.CONDITIONING));
                    }
                    if (null != m_context.configuration.MSVentMethod)
                    {
                        sections.Add(FormatSpecialMethodXML(m_context, m_context.configuration.MSVentMethod, SpecialMethodType.MSVENT));
                    }
                }
            }
             
            rpt.Section = sections.ToArray();
            return rpt;
        }

        /// <summary>
        /// Reports one stored special method in the same layout as a normal method report, then
        /// retitles it. The nested Parameter, Section and Table arrays are moved into a single
        /// section, so the method appears as one subsection of the configuration report.
        /// </summary>
        private static SectionType FormatSpecialMethodXML(GCContextualMethod config, MethodPlusType method, SpecialMethodType type)
        {
            SectionType s = new SectionType();
            // The shared context's method is swapped in only while the temporary GasChromatograph
            // builds its report, then put back, also when the report throws.
            var oldmethod = config.method;
            config.method = method.Method;
            ReportType r;
            try
            {
                // The temporary instrument reads its method from the context, so it has to be
                // created after the swap and before the finally restores the old method.
                GasChromatograph c = new GasChromatograph(config);
                r = c.ReportParametersStructured();
            }
            finally
            {
                config.method = oldmethod;
            }
            s.Parameter = r.Parameter;
            s.Section = r.Section;
            s.Table = r.Table;

            // A type outside these four cases leaves ID and Name unset on the returned section.
            switch (type)
            {
                case SpecialMethodType.CONDITIONING:
                    s.ID = "CONDITIONING_METHOD";
                    s.Name = u18N.CONDITIONING_METHOD;
                    break;
                case SpecialMethodType.MSVENT:
                    s.ID = "MSVENT_METHOD";
                    s.Name = u18N.VENT_METHOD;
                    break;
                case SpecialMethodType.SLEEP:
                    s.ID = "SLEEP_METHOD";
                    s.Name = u18N.SLEEP_METHOD;
                    break;
                case SpecialMethodType.WAKE:
                    s.ID = "WAKE_METHOD";
                    s.Name = u18N.WAKE_METHOD;
                    break;
            }
            return s;
        }
        /// <summary>
        /// Collects one section per non-null part, then the GC-level valve, valve box, signal and
        /// run-event sections in that order. Null sections are skipped.
        /// </summary>
        public ReportType ReportParametersStructured()
        {
            ReportType rpt = new ReportType();
            rpt.ID = "GCMethod";
            rpt.Name = u18N.GC;
            rpt.ModuleDisplayName = Utility.GetModelNumberFull (m_context);
            rpt.ModuleType = "GC";
            List<SectionType> l = new List<SectionType>();
            foreach (GCComponent g in m_parts)
            {
                if (null != g) {
                    SectionType s = g.ReportParametersX();
                    if (null != s) { 
                        l.Add(s);
                    }
                }
            }

            ListAccumulate<SectionType>(l, GCxGCValveReportX());
            ListAccumulate<SectionType>(l, ValveBoxReportX());
            ListAccumulate<SectionType>(l, SignalReportX());
            ListAccumulate<SectionType>(l, RunEventsReportX());
            rpt.Section = l.ToArray();    
            // If Control and Shift, and only those modifiers, are held when this runs, the nested
            // sections are flattened into a single parameter list and Section is cleared. The
            // result therefore depends on the keyboard state at the moment of the call.
            if (Control.ModifierKeys == (Keys.Control | Keys.Shift)) {
                var f = rpt.Flatten();
                rpt.Section = null;   
                rpt.Parameter = f.ToArray();
            }
            return rpt;             
        }

        /// <summary>
        /// Flattens the structured method report into one list of parameters, for consumers that
        /// need a flat list.
        /// </summary>
        public List<ParameterType> FlattenReport()
        {
            return ReportParametersStructured().Flatten();
        }

        /// <summary>
        /// Produces the text method report in the same order as ReportParametersStructured, joined
        /// with SBAccumulate.
        /// </summary>
        public override string ReportParameters()
        {
            StringBuilder sb = new StringBuilder();
            foreach (GCComponent g in m_parts) {
                try
                {
                    if (null != g)
                    {
                        SBAccumulate(sb, g.ReportParameters());
                    }
                }
                catch (Exception ex)
                {
                    tsGC.TraceEvent(TraceEventType.Warning, 1, ex.ToString());
                }
            }
            // The four GC-level reports share one try block, so an exception in ValveBoxReport,
            // for example, also skips SignalReport and RunEventsReport. The text built before the
            // failure is still returned.
            try {
                SBAccumulate(sb, GCxGCValveReport());
                SBAccumulate(sb, ValveBoxReport());
                SBAccumulate(sb, SignalReport());
                SBAccumulate(sb, RunEventsReport());
            }
            catch (Exception ex)
            {
                tsGC.TraceEvent(TraceEventType.Warning, 1, ex.ToString());
            }            
            return sb.ToString();
        }

        /// <summary>
        /// Appends a report fragment and ends it with a newline unless the fragment already ends
        /// with blankLine, so fragments are separated without adding extra blank lines. Null or
        /// empty fragments add nothing.
        /// </summary>
        internal static void SBAccumulate(StringBuilder sb, String s)
        {
            if (String.IsNullOrEmpty(s)) return;

            sb.Append(s);
            if (! s.EndsWith (blankLine)) {
                sb.AppendLine();
            }
        }
        /// <summary>
        /// Adds value only when it is non-null, so optional report pieces can be passed straight in
        /// without checking them first.
        /// </summary>
        internal static void ListAccumulate<T>(List<T> l, T value)
        {
            if (null == value) return;
            l.Add(value);
        }

        /// <summary>
        /// Returns the run time and, when both the post-run time and prValue are non-zero, a second
        /// row. That row is labelled with the formatted post-run time followed by the POST_RUN
        /// label in parentheses, because the format string puts argument 1 before argument 0.
        /// </summary>
        public ParameterType[] FormatPostRunX(double prValue, UnitsTypes valUnits)
        {
            List<ParameterType> l = new List<ParameterType>();
            l.Add(new ParameterType(u18N.RUN_TIME, UnitsTypes.Minutes, RunTime()));
            if (this.PostRunTime > 0 && prValue != 0)
            {
                string descr = String.Format("{1} ({0})", u18N.POST_RUN, Units.RawToFormat(this.PostRunTime, UnitsTypes.Minutes, true));
                l.Add(new ParameterType(descr, valUnits, prValue));
            }
            return l.ToArray();
        }
        /// <summary>
        /// Text counterpart of FormatPostRunX. The post-run line is placed on a new line after the
        /// run-time line and is left out when PostRunTime is not positive or prValue is zero.
        /// </summary>
        public string FormatPostRun(double prValue, UnitsTypes valUnits)
        {
            StringBuilder buf = new StringBuilder();
            buf.Append(Format_One_ParamEx(u18N.RUN_TIME, RunTime(), UnitsTypes.Minutes, true));
            if (this.PostRunTime > 0 && prValue != 0)
            {
                string descr = String.Format("{1} ({0})", u18N.POST_RUN, Units.RawToFormat(this.PostRunTime, UnitsTypes.Minutes, true));
                buf.AppendLine().Append(Format_One_ParamEx(descr, prValue, valUnits, true));
            }
            return buf.ToString();
        }
        /// <summary>
        /// Same as FormatPostRun, but with a caller-supplied label and an optional run-time line.
        /// The line break goes in only when both lines are present, so the result has no leading
        /// newline.
        /// </summary>
        public string FormatPostRunAdditional(double prValue, UnitsTypes valUnits, string prDescription, bool includeRunTime)
        {
            StringBuilder buf = new StringBuilder();
            if (includeRunTime)
            {
                buf.Append(Format_One_ParamEx(u18N.RUN_TIME, RunTime(), UnitsTypes.Minutes, true));
            }
            if (this.PostRunTime > 0 && prValue != 0)
            {
                if (includeRunTime) buf.AppendLine();
                string descr = String.Format("{1} ({0})", prDescription, Units.RawToFormat(this.PostRunTime, UnitsTypes.Minutes, true));
                buf.Append(Format_One_ParamEx(descr, prValue, valUnits, true));
            }
            return buf.ToString();
        }
        /// <summary>
        /// List form of FormatPostRunAdditional. With includeRunTime false and no post-run value,
        /// the returned list is empty.
        /// </summary>
        public IEnumerable<ParameterType> FormatPostRunAdditionalX(double prValue, UnitsTypes valUnits, string prDescription, bool includeRunTime)
        {
            List<ParameterType> l = new List<ParameterType>();
            if (includeRunTime)
            {
                l.Add(new ParameterType ("RUN_TIME", UnitsTypes.Minutes, RunTime()));
            }
            if (this.PostRunTime > 0 && prValue != 0)
            {
                string descr = String.Format("{1} ({0})", prDescription, Units.RawToFormat(this.PostRunTime, UnitsTypes.Minutes, true));
                l.Add(new ParameterType(descr, valUnits, prValue));
            }
            return l;
        }

        /// <summary>
        /// Text configuration report without the full communication, options and special-method
        /// sections, because FullConfiguration keeps its default of false.
        /// </summary>
        public override string GCConfigurationParameters()
        {
            ReportType rpt = GCConfigurationParametersStructured();
            return rpt.ToFormattedString();
        }

        /// <summary>
        /// Turns an event's numeric position into display text based on the event type. ThermalAux
        /// shows pos plus one, so position 0 reads as aux 1. Valves and analog outputs show pos
        /// unchanged, and types not listed fall back to the bare number.
        /// </summary>
        private static string rte_position(int pos, EventType evtype)
        {
            switch (evtype)
            {
                case EventType.AnalogOutput0:
                case EventType.AnalogOutput1:
                case EventType.AnalogOutput2:
                    return u18N.ANALOG_OUTPUT + " " + u18N.SIGNAL + " " + pos.ToString();
                case EventType.MultiPositionValve:
                    return u18N.MULTIPOSITION + " " + (pos + 7).ToString();
                case EventType.Valve:
                    return u18N.VALVE + " " + pos.ToString();
                case EventType.Load_Clean:
                case EventType.LowLevelFrontDetSignal:
                case EventType.LowLevelBackDetSignal:
                case EventType.LowLevelAuxDetSignal:
                    // Detector events map 0 to front, 1 to back and any other value to aux.
                    if (pos == 0) return u18N.FRONT_DETECTOR;
                    else if (pos == 1) return u18N.BACK_DETECTOR;
                    else return u18N.AUX + " " + u18N.DETECTOR;
                case EventType.FrontInlet:
                    // FrontInlet maps 0 to front and every other value to back.
                    if (pos == 0) return u18N.FRONT_INLET;
                    else return u18N.BACK_INLET;
                case EventType.ThermalAux:
                    return u18N.THERMAL + " " + u18N.AUX + " " + (pos + 1).ToString();
                case EventType.EndOfRun:
                    // EndOfRun has no position, which is why FormatRTE leaves out the bracket for
                    // it.
                    return String.Empty;
            }
            return pos.ToString();
        }

        //
        // Report RunTimeEvent
        //

        private string RunEventsReport()
        {
            // Builds a fixed-width text table. Column widths come from localized resource strings
            // parsed with Convert.ToInt32, and CompensateForUnicodeHalfWidth pads each cell. The
            // setpoint is the last column and is not padded.
            StringBuilder sb = new StringBuilder();
            string currentLine = string.Empty;

            // The try has an empty catch, so a failure partway through, such as a width string
            // that does not parse, returns the lines appended up to that point.
            try
            {
                // A null event array gives an empty string, so SBAccumulate adds nothing, whereas
                // an empty array prints the heading followed by NONE.
                if (null != m_runtimeEvents)
                {
                    sb.AppendLine(u18N.RUN_TIME_EVENTS);
                    if (m_runtimeEvents.Length == 0)
                    {
                        sb.AppendLine(u18N.NONE);
                    }
                    else
                    {
                        currentLine = Utility.CompensateForUnicodeHalfWidth (
                            string.Format(u18N.FMT_EVENT_LINE_COL_TIME, u18N.TIME + " (" + u18N.minute + ")"), 
                            Convert.ToInt32 (u18N.FMT_EVENT_LINE_COLWIDTH_TIME)
                        );
                        currentLine += Utility.CompensateForUnicodeHalfWidth(u18N.EVENT, 
                            Convert.ToInt32 (u18N.FMT_EVENT_LINE_COLWIDTH_EVENT)
                        );
                        currentLine += Utility.CompensateForUnicodeHalfWidth(u18N.POSITION, 
                            Convert.ToInt32 (u18N.FMT_EVENT_LINE_COLWIDTH_POSITION)
                        );
                        currentLine += u18N.SETPOINT;
                        sb.AppendLine (currentLine);

                        foreach (RuntimeEvent runTimeEvent in m_runtimeEvents)
                        {
                            currentLine = Utility.CompensateForUnicodeHalfWidth(
                                string.Format(u18N.FMT_EVENT_LINE_COL_TIME, runTimeEvent.RunTime), 
                                Convert.ToInt32 (u18N.FMT_EVENT_LINE_COLWIDTH_TIME)
                            );
                            currentLine += Utility.CompensateForUnicodeHalfWidth(
                                GCLists.EventName.Display(runTimeEvent.Type), 
                                Convert.ToInt32 (u18N.FMT_EVENT_LINE_COLWIDTH_EVENT)
                            );
                            currentLine += Utility.CompensateForUnicodeHalfWidth(
                                rte_position(runTimeEvent.Position, runTimeEvent.Type), 
                                Convert.ToInt32 (u18N.FMT_EVENT_LINE_COLWIDTH_POSITION)
                            );
                            currentLine += RTEFormattedSetpoint(runTimeEvent);
                            sb.AppendLine(currentLine);
                        }
                    }
                }
            }
            catch
            {
            }

            return sb.ToString();
        }

        /// <summary>
        /// Structured counterpart of RunEventsReport. It returns null when there are no events
        /// loaded, so callers drop the section entirely; it returns a single NONE parameter for an
        /// empty list, and otherwise a one-table section.
        /// </summary>
        private SectionType RunEventsReportX()
        {
            SectionType s = null;
            if (null != m_runtimeEvents)
            {
                s = new SectionType("RUN_TIME_EVENTS");
                List<ParameterType> l = new List<ParameterType>();
                if (m_runtimeEvents.Length == 0)
                {
                    l.Add(new ParameterType("NONE", (string)null, String.Empty));
                    s.Parameter = l.ToArray();
                }
                else
                {
                    TableType t = new TableType();
                    t.ID = "RUN_TIME_EVENTS";
                    t.Name = u18N.RUN_TIME_EVENTS;
                    List<RowType> r = new List<RowType>();
                    for (int i = 0; i < RunEvents.Length; i++) 
                    {
                        RuntimeEvent runTimeEvent = RunEvents[i];
                        // Each row carries its zero-based index i, along with the same time, name,
                        // position and setpoint texts used by the text report.
                        r.Add (RowType.CreateRunEventRow (i,
                            runTimeEvent.RunTime.ToString(),
                            GCLists.EventName.Display(runTimeEvent.Type),
                            rte_position(runTimeEvent.Position, runTimeEvent.Type),
                            RTEFormattedSetpoint(runTimeEvent)
                            ));
                    }
                    t.Row = r.ToArray();
                    s.Table = new TableType[] { t };
                }
            }
            return s;
        }

        /// <summary>
        /// Builds audit-trail differences from the run-event sections of the two instruments, so
        /// both sides are compared in the same structured form that the report uses.
        /// </summary>
        private IEnumerable<AuditTrailEntryType> CompareRunEvents(GasChromatograph other)
        {
            SectionType s1 = this.RunEventsReportX();
            SectionType s2 = other.RunEventsReportX();

            List<AuditTrailEntryType> l = new List<AuditTrailEntryType>();
            l.AddRange(AuditTrailEntryType.CompareSectionTypesEasy (s1, s2));
            return l;
        }

        /// <summary>
        /// One-line summary of an event, in the form name[position]: setpoint. EndOfRun uses name:
        /// setpoint, because its position text is empty.
        /// </summary>
        public static string FormatRTE(RuntimeEvent rte)
        {
            if (rte.Type == EventType.EndOfRun)
            {
                return string.Format("{0}: {1}", GCLists.EventName.Display(rte.Type), RTEFormattedSetpoint(rte));
            }
            return string.Format("{0}[{1}]: {2}", GCLists.EventName.Display(rte.Type), rte_position(rte.Position, rte.Type), RTEFormattedSetpoint(rte));
        }

        /// <summary>
        /// Formats an event's value by type. On/off types map zero to OffOn[0] and anything else to
        /// OffOn[1]. AnalogOutput1 instead treats negative values as off. A null event gives an
        /// empty string.
        /// </summary>
        public static string RTEFormattedSetpoint(RuntimeEvent v)
        {
            if (v == null) return string.Empty;
            string s;
            try
            {
                switch (v.Type)
                {
                    case EventType.ModuleMessage:
                        {
                            s = v.ModuleMsg;
                            break;
                        }
                    case EventType.LowLevelFrontDetSignal:
                    case EventType.EndOfRun:
                    case EventType.Valve:
                    case EventType.LiquidVolume:
                        {
                            s = v.Value == 0 ? GCLists.OffOn[0] : GCLists.OffOn[1];
                            break;
                        }
                    case EventType.AnalogOutput1:
                        {
                            s = v.Value < 0 ? GCLists.OffOn[0] : GCLists.OffOn[1];
                            break;
                        }
                    case EventType.AnalogOutput0:
                        {
                            // The value is truncated to an index into the analog output signal
                            // list. For example, 2.0 selects entry 2; an index outside the list
                            // throws IndexOutOfRangeException, which is caught below and shown as
                            // UNKNOWN.
                            s = GCLists.AOSignals()[(int)v.Value];
                            break;
                        }
                    case EventType.MultiPositionValve:
                        {
                            // The cast truncates toward zero, so 3.7 displays as 3.
                            int val = (int)(v.Value);
                            s = string.Format("{0}", val);
                            break;
                        }
                    default:
                        {
                            // Other types show the raw value, with a unit appended only for
                            // flow-type events (ml/min) and ThermalAux (degC). For example,
                            // ThermalAux with 150 gives "150" followed by a space and the degC
                            // text.
                            string value = v.Value.ToString();
                            string units = null;
                            switch (v.Type)
                            {
                                case EventType.Load_Clean:
                                case EventType.LowLevelBackDetSignal:
                                case EventType.LowLevelAuxDetSignal:
                                case EventType.FrontInlet:
                                    units = u18N.ML_PER_MIN;
                                    break;
                                case EventType.ThermalAux:
                                    units = u18N.degC;
                                    break;
                            }
                            s = null == units ? value : string.Format("{0} {1}", value, units);
                            break;
                        }
                }
            }
            catch (IndexOutOfRangeException)
            {
                s = u18N.UNKNOWN;
            }
            return s;
        }

        public static bool SignalHasVariableSampleRate(SignalSourceInfo source)
        {
            // GCDetector.IdSignalSource returning zero or more is accepted in the same way as the
            // listed detector module IDs.
            if (null != source)
            {
                // Detector sources report true, meaning a variable sample rate; a null source
                // gives false. The detector signals of the signals tree (Det1Signal .. Aux2Signal)
                // are detector sources too.
                if (GCDetector.IdSignalSource(source.P0) >= 0 ||
                   source.P0 == SignalSourceModuleID.DET || 
                   source.P0 == SignalSourceModuleID.ECD ||
                   source.P0 == SignalSourceModuleID.FID ||
                   source.P0 == SignalSourceModuleID.NCD ||
                   source.P0 == SignalSourceModuleID.NPD ||
                   source.P0 == SignalSourceModuleID.MSD ||
                   source.P0 == SignalSourceModuleID.FPD ||
                   source.P0 == SignalSourceModuleID.PDHID || 
                   source.P0 == SignalSourceModuleID.HND
                    ) return true;
            }
            return false;
        }

        /// <summary>
        /// True for the time, solvent-delay and inlet flow or pressure-program sources listed here;
        /// false for every other source ID.
        /// </summary>
        public static bool SignalHasDontCareSource(SignalSourceInfo source)
        {
            switch (source.P0)
            {
                case SignalSourceModuleID.TIME:
                case SignalSourceModuleID.SOLVENTDELAY:
                case SignalSourceModuleID.INLET_FLOW:
                case SignalSourceModuleID.INLET_FT1:
                case SignalSourceModuleID.INLET_FT2:
                case SignalSourceModuleID.INLET_VT:
                    return true;
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// Lists each signal event with its time converted to minutes. Time is divided by 60 times
        /// the sample rate and rounded to three decimals; for example, Time 1830 at a freq of 20
        /// gives 1830 / 1200 = 1.525 min.
        /// </summary>
        private string ReportSignalEvents(List<SignalTimeTableRow> events, uint freq)
        {
            StringBuilder sb = new StringBuilder();
            // freq is copied to a double so that the division below is a floating-point division
            // rather than an integer one.
            double sampleRate = freq;

            sb.AppendFormat("  {0}", u18N.SignalEvents);
            // The empty catch returns whatever lines were built before an event failed to format.
            try
            {
                foreach (SignalTimeTableRow row in events)
                {
                    sb.AppendLine().AppendFormat("    @ {0} min: {1}", Math.Round(row.Time / (60.0 * sampleRate), 3), SignalEventDisplay(row.Event));
                }
            }
            catch { }

            return sb.ToString();
        }

        /// <summary>
        /// Builds one table of signal events per signal. signalNumber is zero-based, so signal 0
        /// becomes ID SIGNALEVENTS1 and is named with the number 1. Each row keeps its index and
        /// gets the sample rate for its own time conversion.
        /// </summary>
        private TableType ReportSignalEventsX(List<SignalTimeTableRow> list, uint freq, int signalNumber)
        {
            TableType t = new TableType();
            t.ID = "SIGNALEVENTS" + Convert.ToString(signalNumber + 1);
            t.Name = string.Format(u18N.FMT_SignalEventsTableName, signalNumber + 1);
            double sampleRate = freq;
            List<RowType> r = new List<RowType>();
            for (int i = 0; i < list.Count; i++)
            {
                SignalTimeTableRow row = list[i];
                r.Add(RowType.CreateSignalEventRow(i, row, sampleRate, this));
            }
            t.Row = r.ToArray();
            return t;
        }
    }
}
