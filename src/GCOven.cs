/*
 * Represents the gas chromatograph's oven as a GC component: it holds the oven's configuration and
 * method objects and moves them in and out of the instrument contracts. Those two objects feed
 * every other part of the class: the audit-trail comparison against another oven, the structured
 * and plain-text reports, the run time and temperature lookups, and the string-keyed driver
 * get/set entry points. The string-array oven program is parsed into a fresh setpoint set and
 * written back in the same layout. Static consistency checks compare a method's oven and cryo
 * configuration, and its peak ramp temperature, against the instrument's, counting mismatches and
 * adding text to a shared report. On the 7820 model, the temperature-program audits are skipped
 * and no signal tree is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.GC7890.GCModel.AuditTrail;
using Agilent.Analytical.GC7890.GCModel.Reporting;

using Agilent.Analytical.UIShared;

namespace Agilent.Analytical.GC7890.GCModel
{
    public class GCOven : GCComponent
    {
        /// <summary>
        /// Shared trace source for every oven instance; the static consistency checks and the oven
        /// program setter log through it at levels up to Verbose.
        /// </summary>
        public static System.Diagnostics.TraceSource tsGC = new System.Diagnostics.TraceSource("GC7890:", System.Diagnostics.SourceLevels.Verbose);

        /// <summary>
        /// Oven configuration taken from the configuration contract; the reports, the slow-fan
        /// audit and MaximumTemperature read it.
        /// </summary>
        private OvenInfo m_config;
        /// <summary>
        /// Oven type cached on configuration import; it only changes when the imported oven
        /// configuration is non-null, and ToString prints it.
        /// </summary>
        private OvenType m_ovenType;
        /// <summary>
        /// Oven method taken from the method contract; it holds the temperature ramp, equilibration
        /// time and cryo setpoints.
        /// </summary>
        private OvenMethod m_method;

        public GCOven(int id, string name)
            : base(id, name)
        {
        }

        // ************************************************************************
        // Implement abstracts
        // ************************************************************************
        public override string EditorControl
        {
            get
            {
                // Returns the type name of the oven's editor control as a string rather than a
                // type reference.
                return "Agilent.Analytical.GC7890.GCModel.OvenMethodControl";
            }
        }
        
        public override void ExportToContract(GC_Configuration config)
        {
            // Writes this component's configuration object back into the contract as it stands,
            // even when it is null.
            config.Variable.Oven = m_config;
        }

        public override void ExportToContract(Method method)
        {
            // guard against null GC, GCMethod
            if (method == null || method.GC == null)
            {
                return;
            }

            // Replaces the contract's oven method with this component's method object.
            method.GC.Oven = m_method;
        }

        public override void ImportFromContract(GC_Configuration config)
        {
            // A configuration without an oven section leaves m_config null, and m_ovenType keeps
            // its earlier value.
            m_config = config.Variable.Oven;
            if (m_config != null)
            {
                m_ovenType = m_config.Type;
            }

            // On a 7820 the limit is set to zero, which later makes CreateSignalTree return null
            // for this oven.
            if (Utility.IsGCModelNumber(Utility.GC78SeriesModelNumber.GC7820))
            {
                //Oven is not installable. It needs to remain visible.
                InstallableLimit = 0;
            }
        }

        public override void ImportFromContract(Method method)
        {
            // guard against null argument
            if (method != null)
            {
                // A null method leaves the earlier method object in place.
                m_method = method.GC.Oven;
            }
        }

        public override string ToString()
        {
            // Appends the cached oven type to the base text.
            return base.ToString() + " " + m_ovenType.ToString();
        }

        public override bool HasCryo {
            get {
                // Cryo support comes from the cryo type in the GC's current contextual method
                // configuration, not from this oven's own fields.
                CryoTypeID cryoType = this.m_theGC.ContextualMethod.configuration.GCConfiguration.Fixed.CryoType;
                // Both None and the pre-revision-F marker count as "no cryo"; any other cryo type
                // yields true.
                return ((cryoType != CryoTypeID.None) && (cryoType != CryoTypeID.Not_Valid_For_Systems_Prior_To_Rev_F));
             }
        }

        public override IEnumerable<AuditTrailEntryType> GetAuditTrail(GCComponent other)
        {
            // The type test is exact, so a subclass of GCOven is also handed to the base
            // comparison.
            if (other.GetType() != (typeof(GCOven)))
            {
                return base.GetAuditTrail(other);
            }


            GCOven otherOven = other as GCOven;

            // Don't bother to compare Oven Temperature Ramps for the 7820A since
            // it does not have any oven.  We want to avoid any confusion on
            // the part of the user when audit differences do occur for the 7820A.
            bool isNot7820 = !Utility.IsGCModelNumber(Utility.GC78SeriesModelNumber.GC7820);

            // Each Compare call yields an entry only when the two values differ, and
            // ListAccumulate adds it to the list; with identical ovens the list stays empty.
            List<AuditTrailEntryType> lstAudits = new List<AuditTrailEntryType>();

            // Add to the list any comparisons that are actually made
            GasChromatograph.ListAccumulate(lstAudits, AuditTrailEntryType.CompareBoolSetpoints(
                u18N.OVEN + " " + u18N.DETERMINES_READINESS,
                m_method.DeterminesReadiness,
                otherOven.m_method.DeterminesReadiness));

            if (isNot7820)
            {
                // Equilibration time is audited only on models other than the 7820.
                GasChromatograph.ListAccumulate(lstAudits, AuditTrailEntryType.CompareDoubleSetpoints(
                    u18N.OVEN + " " + u18N.EQUIL_TIME,
                    m_method.Setpoints.EquilibrationTime,
                    otherOven.m_method.Setpoints.EquilibrationTime,
                    UnitsTypes.Time));
            }

            // The maximum temperature and slow-fan audits read the configuration objects, not the
            // methods, so both ovens need a non-null m_config here.
            GasChromatograph.ListAccumulate(lstAudits, AuditTrailEntryType.CompareDoubleSetpoints(
                u18N.OVEN + " " + u18N.MAX_TEMPERATURE,
                m_config.MaximumTemperature,
                otherOven.m_config.MaximumTemperature,
                UnitsTypes.Temperature));

            // Slow fan is compared through its localized enabled/disabled text, so the entry shows
            // words instead of true/false.
            GasChromatograph.ListAccumulate(lstAudits, AuditTrailEntryType.CompareStringSetpoints(
                u18N.OVEN + " " + u18N.CR_SlowFan,
                (m_config.SlowFan ? u18N.CR_Enabled : u18N.CR_Disabled),
                (otherOven.m_config.SlowFan ? u18N.CR_Enabled : u18N.CR_Disabled)));
            
            if (isNot7820)
            {
                // Cryo entries come first, then the ramp and post-run entries; this order sets the
                // order of lines in the audit trail.
                lstAudits.AddRange(this.CompareCryoParameters(otherOven));

                lstAudits.AddRange(CompareTemperatureRamps(
                    u18N.OVEN + " " + u18N.PROGRAM,
                    m_method.Setpoints.Temperature,
                    otherOven.m_method.Setpoints.Temperature));

                // The post-run comparison takes each GC's post-run time along with its oven
                // post-run temperature, so a change in either can produce an entry.
                GasChromatograph.ListAccumulate(lstAudits, AuditTrailEntryType.ComparePostRunSetpoints(
                    u18N.OVEN + " " + u18N.PROGRAM,
                    m_method.Setpoints.Temperature.PostRunValue,
                    m_theGC.PostRunTime,
                    otherOven.m_method.Setpoints.Temperature.PostRunValue,
                    otherOven.m_theGC.PostRunTime,
                    UnitsTypes.Temperature));
            }

            return lstAudits;
        }

        public override SectionType ReportParametersX()
        {
            // Without a method or its setpoints there is no oven section, and the caller gets
            // null.
            if (m_method == null || m_method.Setpoints == null)
                return null;

            // The "OVEN" ID and the parameter keys below are identifiers for the report, not the
            // displayed localized text.
            SectionType section = new SectionType("OVEN");

            var oven_params = new List<ParameterType>();

            // The readiness entry is added only if the helper returns one.
            GasChromatograph.ListAccumulate(oven_params, GCComponent.ReportDeterminesReadinessX(m_method.DeterminesReadiness));

            oven_params.Add(
                new ParameterType("EQUIL_TIME",
                    UnitsTypes.Time,
                    m_method.Setpoints.EquilibrationTime));
            oven_params.Add(
                new ParameterType("MAX_TEMPERATURE",
                    UnitsTypes.Temperature,
                    m_config.MaximumTemperature));
            oven_params.Add(
                new ParameterType("CR_SlowFan",
                    null,
                    m_config.SlowFan ? u18N.CR_Enabled : u18N.CR_Disabled));

            // Cryo parameters follow the fixed oven entries; when cryo is off, only the cryo
            // on/off entry is added.
            oven_params.AddRange(ReportCryoParametersX());

            section.Parameter = oven_params.ToArray();

            // The temperature program is nested as the only subsection, kept apart from the flat
            // parameter list.
            section.Section = new SectionType[] { 
                SectionType.MakeTemperatureSection(m_method.Setpoints.Temperature)
            };

            return section;
        }

        public override string ReportParameters()
        {
            StringBuilder bldr = new StringBuilder();

            // With no method the report is an empty string; unlike ReportParametersX, the
            // setpoints themselves are not null-checked.
            if (m_method != null)
            {
                bldr.AppendLine(u18N.OVEN);

                GCComponent.ReportDeterminesReadiness(m_method.DeterminesReadiness, ref bldr);

                bldr.AppendLine(
                    GCComponent.Format_One_Param(
                        u18N.EQUIL_TIME,
                        m_method.Setpoints.EquilibrationTime,
                        u18N.minute));

                bldr.AppendLine(
                    GCComponent.Format_One_Param(
                        u18N.MAX_TEMPERATURE,
                        m_config.MaximumTemperature,
                        u18N.DEGREES_C));

                bldr.AppendLine(
                    GCComponent.Format_One_Param(
                        u18N.CR_SlowFan,
                        m_config.SlowFan ? u18N.CR_Enabled : u18N.CR_Disabled,
                        null));

                // The ramp table comes before the cryo block, which is itself followed by an extra
                // line break because the cryo text already ends in one.
                bldr.AppendLine(this.fmtTemperatureRamp(u18N.OVEN, m_method.Setpoints.Temperature));

                bldr.AppendLine(this.ReportCryoParameters());
            }

            return bldr.ToString();
        }

        // ************************************************************************

        // ************************************************************************
        // Cryo support
        // ************************************************************************
        protected IEnumerable<AuditTrailEntryType> CompareCryoParameters(GCOven other)
        {
            // Create a combined list of setpoint changes
            List<AuditTrailEntryType> lstAudits = new List<AuditTrailEntryType>();

            // Starts from the on/off comparison of the cryo switch; whether it produced an entry
            // picks one of the two branches below.
            GasChromatograph.ListAccumulate(lstAudits, AuditTrailEntryType.CompareOnOffSetpoints(
                u18N.OVEN + " " + u18N.CRYO,
                m_method.Setpoints.UseCryo,
                other.m_method.Setpoints.UseCryo));

            // The cryo switch differs between this oven and the other one.
            if (lstAudits.Count > 0)
            {
                // Check the new setting
                if (m_method.Setpoints.UseCryo != OnOffState.OnOffState_On)
                {
                    var parameters = new List<ParameterType>();

                    parameters.Add(
                        new ParameterType(
                            "CRYO_USE_TEMP",
                            UnitsTypes.Temperature,
                            other.m_method.Setpoints.UseTemp));

                    parameters.Add(
                        ParameterType.ParameterOnOff(
                            "QUICKCOOL",
                            other.m_method.Setpoints.QuickCool));

                    parameters.Add(
                        ParameterType.ParameterOnOff(
                            "FAULT_DETECTION",
                            other.m_method.Setpoints.FaultDetection));

                    parameters.Add(
                        ParameterType.ParameterOnOff(
                            "TIMEOUT_DETECTION",
                            other.m_method.Setpoints.TimeoutDetection,
                            other.m_method.Setpoints.Timeout,
                            UnitsTypes.Time));

                    foreach (var prm in parameters)
                    {
                        // Each entry's text is the oven label plus the parameter name, followed by
                        // its value joined directly to its unit text.
                        lstAudits.Add(new AuditTrailEntryType(
                            OperationEnum.Added,
                            String.Format(u18N.FMT_AUDIT_TRAIL_ADDED,
                                (u18N.OVEN + " " + prm.Name),
                                (prm.Value + prm.Unit))));
                    }
                }
            }
            else
            {
                // Both ovens have the same cryo switch state; the detailed settings are compared
                // only if that shared state is on.
                if (m_method.Setpoints.UseCryo == OnOffState.OnOffState_On)
                {
                    GasChromatograph.ListAccumulate(lstAudits, AuditTrailEntryType.CompareOnOffSetpoints(
                        u18N.OVEN + " " + u18N.QUICKCOOL,
                        m_method.Setpoints.QuickCool,
                        other.m_method.Setpoints.QuickCool));

                    GasChromatograph.ListAccumulate(lstAudits, AuditTrailEntryType.CompareDoubleSetpoints(
                        u18N.OVEN + " " + u18N.CRYO_USE_TEMP,
                        m_method.Setpoints.UseTemp,
                        other.m_method.Setpoints.UseTemp,
                        UnitsTypes.Temperature));

                    GasChromatograph.ListAccumulate(lstAudits, AuditTrailEntryType.CompareOnOffSetpoints(
                        u18N.OVEN + " " + u18N.FAULT_DETECTION,
                        m_method.Setpoints.FaultDetection,
                        other.m_method.Setpoints.FaultDetection));

                    // Timeout detection is compared as a pair, the switch plus its timeout time,
                    // so a change in either value can produce an entry.
                    GasChromatograph.ListAccumulate(lstAudits, AuditTrailEntryType.CompareOnOffSetpoints(
                        u18N.OVEN + " " + u18N.TIMEOUT_DETECTION,
                        m_method.Setpoints.TimeoutDetection,
                        m_method.Setpoints.Timeout,
                        other.m_method.Setpoints.TimeoutDetection,
                        other.m_method.Setpoints.Timeout,
                        UnitsTypes.Time));
                }
            }

            return lstAudits;
        }

        protected IEnumerable<ParameterType> ReportCryoParametersX()
        {
            var oven_params = new List<ParameterType>();

            // The cryo on/off entry is always present; the detailed cryo settings follow only when
            // cryo is on.
            oven_params.Add(
                ParameterType.ParameterOnOff(
                    "CRYO",
                    m_method.Setpoints.UseCryo));

            if (m_method.Setpoints.UseCryo == OnOffState.OnOffState_On)
            {
                oven_params.Add(
                    ParameterType.ParameterOnOff(
                        "QUICKCOOL",
                        m_method.Setpoints.QuickCool));

                oven_params.Add(
                    new ParameterType(
                        "CRYO_USE_TEMP",
                        UnitsTypes.Temperature,
                        m_method.Setpoints.UseTemp));

                oven_params.Add(
                    ParameterType.ParameterOnOff(
                        "FAULT_DETECTION",
                        m_method.Setpoints.FaultDetection));

                // Timeout detection is reported with its timeout time, in time units.
                oven_params.Add(
                    ParameterType.ParameterOnOff(
                        "TIMEOUT_DETECTION",
                        m_method.Setpoints.TimeoutDetection,
                        m_method.Setpoints.Timeout,
                        UnitsTypes.Time));
            }

            return oven_params;
        }


        protected string ReportCryoParameters()
        {
            StringBuilder bldr = new StringBuilder();

            // Text counterpart of ReportCryoParametersX; the order of lines here differs, with
            // fault detection before quick cool.
            bldr.AppendLine(
                GCComponent.FormatOnOffVal(
                    u18N.CRYO,
                    m_method.Setpoints.UseCryo));

            if (m_method.Setpoints.UseCryo == OnOffState.OnOffState_On)
            {
                bldr.AppendLine(
                    GCComponent.Format_One_Param(
                        u18N.CRYO_USE_TEMP,
                        (m_method.Setpoints.UseTemp),
                        u18N.degC));

                bldr.AppendLine(
                    GCComponent.FormatOnOffVal(
                        u18N.FAULT_DETECTION,
                        m_method.Setpoints.FaultDetection));

                bldr.AppendLine(
                    GCComponent.FormatOnOffVal(
                        u18N.QUICKCOOL,
                        m_method.Setpoints.QuickCool));

                // The extended formatter adds the timeout time, in time units, to the on/off
                // value.
                bldr.AppendLine(
                    GCComponent.FormatOnOffValEx(
                        u18N.TIMEOUT_DETECTION,
                        m_method.Setpoints.TimeoutDetection,
                        m_method.Setpoints.Timeout,
                        UnitsTypes.Time,
                        true));
            }

            return bldr.ToString();
        }
        // ************************************************************************

        // ************************************************************************
        // Reporting Helper Methods
        // ************************************************************************
        public override string GCConfigurationParameters()
        {
            StringBuilder bldr = new StringBuilder();

            // Without a configuration the text is empty; the X version returns null in that case.
            if (m_config != null)
            {
                bldr.AppendLine(u18N.OVEN);

                // Voltage and type are turned into display text through the shared ID lists, so
                // raw IDs never reach the report.
                bldr.AppendLine(
                    GCComponent.Format_One_Param(
                        u18N.CR_Voltage,
                        GCLists.ACVoltageIds.Display(m_config.Voltage), null));

                bldr.AppendLine(
                    GCComponent.Format_One_Param(
                        u18N.CR_Type,
                        GCLists.OvenTypeIds.Display(m_config.Type), null));
            }

            return bldr.ToString();
        }

        public override SectionType GCConfigurationParametersX()
        {
            SectionType section = null;

            if (m_config != null)
            {
                section = new SectionType();
                section.ID = "OVEN";
                section.Name = u18N.OVEN;
                section.Parameter = new ParameterType[] {
                    new ParameterType("CR_Voltage", GCLists.ACVoltageIds.Display(m_config.Voltage)),
                    new ParameterType("CR_Type", GCLists.OvenTypeIds.Display(m_config.Type))
                };
            }

            return section;
        }

        public override GTreeNode<SignalSourceInfo> CreateSignalTree()
        {
            GTreeNode<SignalSourceInfo> node = null;

            // A limit of zero, which configuration import sets on a 7820, means no signal node is
            // built and null is returned.
            if (this.InstallableLimit != 0)
            {
                // The oven is exposed as a zone-heater signal tree under the oven module ID, with
                // zero as the last argument.
                node = GasChromatograph.CreateZoneHeaterTree(GCLists.SignalModuleIds.Display(SignalSourceModuleID.Oven), SignalSourceModuleID.Oven, 0);
            }
            return node;
        }

        public double RunTime()
        {
            // A missing method, setpoints or ramp surfaces as a NullReferenceException and makes
            // the result 0.
            double runTime = 0;

            try
            {
                runTime = Utility.TotalRampTime(m_method.Setpoints.Temperature);
                // A total ramp time of zero, or one above the allowed maximum, is replaced by the
                // maximum. For example, a program with no ramps and no hold time gives 0 and so
                // returns MaxRunTime.
                if (runTime == 0.0 || runTime > Utility.MaxRunTime)
                {
                    runTime = Utility.MaxRunTime;
                }
            }
            catch (NullReferenceException)
            {
                runTime = 0;
            }

            return runTime;
        }
        public double TempAt(double time)
        {
            double retv = 0;

            try
            {
                // Looks up the program temperature at the given time through the GC's ramp
                // evaluator; a missing method or ramp gives 0.0.
                retv = theGC.ValueAt(m_method.Setpoints.Temperature, time);
            }
            catch (NullReferenceException)
            {
                retv = 0.0;
            }
            return retv;
        }

        public double MaximumTemperature
        {
            set
            {
                // Reads and writes go straight to the configuration object, so this property needs
                // m_config to be set first.
                m_config.MaximumTemperature = value;
            }
            get
            {
                return m_config.MaximumTemperature;
            }
        }

        public OvenMethod Parameters
        {
            set
            {
                // Sets or returns the method object itself, so changes made through it also change
                // what later exports and reports use.
                m_method = value;
            }
            get
            {
                return m_method;
            }
        }

        /// <summary>
        /// Interface for legcay driver.
        /// </summary>
        public string[] OvenProgram
        {
            set
            {
                // The new setpoint object replaces the old one at the end, so only the temperature
                // ramp parsed here survives; no other setpoint from the earlier object is carried
                // over.
                OvenMethodSetpoints setpoints = new OvenMethodSetpoints();
                setpoints.Temperature = new RampControl();
                List<RampSpec> lstRamps = new List<RampSpec>();

                setpoints.Temperature.PostRunValue = 0;
                // Start with the beggining.
                for (int i = 0; i < value.Length; ++i)
                {
                    try
                    {
                        // The layout matches the getter: entry 0 is "initial; hold", then one
                        // "rate; next; hold" entry per ramp, then the post-run value, and last
                        // "OvenOnOff=ON" or "=OFF". For example, {"50; 2", "10; 200; 5", "0",
                        // "OvenOnOff=ON"} gives initial 50 held 2, one ramp at rate 10 to 200 held
                        // 5, post-run 0, and state On.
                        if (i == value.Length - 1)
                        {
                            // This is a special case... where we have the ON/OFF flag.
                            string[] s1 = value[i].Split('=');

                            GCOven.tsGC.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "GCOven:OvenProgram.Set, s1[0]={" + s1[0].ToString() + "}");
                            GCOven.tsGC.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "GCOven:OvenProgram.Set, s1[1]={" + s1[1].ToString() + "}");

                            // The getter writes "ON" for an oven program that is on.
                            if (s1[1] == "ON")
                            {
                                setpoints.Temperature.State = OnOffState.OnOffState_On;
                            }
                            else
                            {
                                setpoints.Temperature.State = OnOffState.OnOffState_Off;
                            }
                        }
                        else
                        {
                            string[] s1 = value[i].Split(';');

                            double d;
                            double h;
                            // An entry without a numeric first field stops parsing with an
                            // exception, and m_method is left unchanged.
                            if (!double.TryParse(s1[0], out d))
                                throw new Exception();
                            // The post-run entry is a single number.
                            h = 0;
                            // A missing second field leaves h at 0, so a bare number is accepted.
                            if (s1.Length > 1 && !double.TryParse(s1[1], out h))
                                throw new Exception();

                            if (i == 0)
                            {
                                setpoints.Temperature.InitialValue = d;
                                setpoints.Temperature.InitialHoldTime = h;
                            }
                            else if ((i == value.Length - 2) && (s1.Length < 3))
                            {
                                setpoints.Temperature.PostRunValue = d;
                            }
                            else
                            {
                                double e;
                                // Ramp entries must have three fields; a shorter one throws when
                                // s1[2] is indexed.
                                if (!double.TryParse(s1[2], out e))
                                    throw new Exception();

                                RampSpec spec = new RampSpec();
                                spec.Rate = d;
                                spec.Next = h;
                                spec.HoldTime = e;
                                lstRamps.Add(spec);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }

                // With no ramp entries the Ramp array is not assigned at all, instead of being set
                // to an empty array.
                if (lstRamps.Count > 0)
                {
                    setpoints.Temperature.Ramp = lstRamps.ToArray();
                }

                // The parsed setpoints are installed only after every entry has parsed, so a bad
                // entry partway through does not leave the method half-changed.
                m_method.Setpoints = setpoints;
            }
            get
            {
                if (m_method != null)
                {
                    // Three fixed entries (initial, post-run, on/off) plus one per ramp; a null
                    // ramp array counts as zero ramps.
                    string[] sa = new string[3 + ((m_method.Setpoints.Temperature.Ramp == null) ? 0 : m_method.Setpoints.Temperature.Ramp.Length)];

                    sa[0] = string.Format("{0}; {1}", m_method.Setpoints.Temperature.InitialValue, m_method.Setpoints.Temperature.InitialHoldTime);
                    // Ramp entries fill indexes 1 up to Length-3, so with no ramps the loop body
                    // never runs.
                    for (int i = 1; i < sa.Length - 2; ++i)
                    {
                        sa[i] = string.Format("{0}; {1}; {2}", m_method.Setpoints.Temperature.Ramp[i - 1].Rate, m_method.Setpoints.Temperature.Ramp[i - 1].Next, m_method.Setpoints.Temperature.Ramp[i - 1].HoldTime);
                    }
                    sa[sa.Length - 2] = string.Format("{0}", m_method.Setpoints.Temperature.PostRunValue);
                    // The last entry has the form "OvenOnOff=ON" or "OvenOnOff=OFF"; the setter
                    // reads the part after '=' and treats anything other than "ON" as off.
                    sa[sa.Length - 1] = string.Format("OvenOnOff={0}", m_method.Setpoints.Temperature.State == OnOffState.On ? "ON" : "OFF");

                    return sa;
                }

                // With no method, a one-element array holding an empty string is returned.
                return new String[] { "" };
            }
        }


        /// <summary>
        /// Get an item from the oven driver.
        /// </summary>
        /// <param name="idItems"></param>
        /// <returns></returns>
        public double GetDriverItem(string[] idItems)
        {
            // double.MinValue is the "not found" result for a wrong item count, an unknown key or
            // a missing method.
            double driverItem = double.MinValue;

            try
            {
                // Make sure correct number of items specified.
                if (idItems.Length != 3)
                    return driverItem;

                switch (idItems[1])
                {
                    case "equilibrationtime":
                        switch (idItems[2])
                        {
                            case "setpoint":
                                driverItem = m_method.Setpoints.EquilibrationTime;
                                break;
                        }
                        break;

                    case "t":
                        switch (idItems[2])
                        {
                            case "state":
                                // The program state is returned as 1.0 for on and 0.0 for anything
                                // else.
                                driverItem = m_method.Setpoints.Temperature.State == OnOffState.OnOffState_On ? 1.0 : 0.0;
                                break;

                            case "setpoint":
                                // "t"/"setpoint" maps to the initial temperature of the program.
                                driverItem = m_method.Setpoints.Temperature.InitialValue;
                                break;
                        }
                        break;
                }
            }
            catch (NullReferenceException)
            {
            }

            return driverItem;
        }

        /// <summary>
        /// Get an item from the oven driver. If the property returns a string value
        /// in which case the third argument, itemValue, would be populated.
        /// </summary>
        /// <param name="idItems"></param>
        /// <returns></returns>
        public string GetDriverItem(string[] idItems, out string itemValue)
        {
            itemValue = string.Empty;

            // Only the "t" group has a string item; any other group returns an empty string.
            if (idItems[1] != "t")
            {
                return itemValue;
            }
            
            try
            {
                switch (idItems[2])
                {
                    case "ramp":
                        // "ramp" returns the whole temperature program as text; missing objects or
                        // a short key array leave the result empty.
                        itemValue = Utility.RampToString(m_method.Setpoints.Temperature);
                        break;
                }
            }
            catch (System.IndexOutOfRangeException)
            {
            }
            catch (NullReferenceException)
            {
            }

            return itemValue;
        }

        /// <summary>
        /// Set an item into the oven driver. Method overload for the
        /// GC's driver so the use can set properties anonymously.
        /// </summary>
        /// <param name="idItems"></param>
        /// <param name="value"></param>
        public void SetDriverItem(string[] idItems, double value)
        {
            try
            {
                // Make sure correct number of items specified.
                if (idItems.Length != 3)
                    return;

                switch (idItems[1])
                {
                    case "equilibrationtime":
                        switch (idItems[2])
                        {
                            case "setpoint":
                                // Writes go straight into the current method's setpoints; if it is
                                // missing, the NullReferenceException is caught and nothing
                                // changes.
                                m_method.Setpoints.EquilibrationTime = value;
                                break;
                        }
                        break;

                    case "t":
                        switch (idItems[2])
                        {
                            case "state":
                                // Zero turns the program off; any other value, including negative
                                // ones, turns it on.
                                m_method.Setpoints.Temperature.State = (value == 0) ? OnOffState.OnOffState_Off : OnOffState.OnOffState_On;
                                break;

                            case "setpoint":
                                // "t"/"setpoint" sets the initial temperature, the same field the
                                // getter reads.
                                m_method.Setpoints.Temperature.InitialValue = value;
                                break;
                        }
                        break;
                }
            }
            catch (NullReferenceException)
            {
            }
        }

        /// <summary>
        /// Set an item into the oven driver. Method overload for the
        /// GC's driver so the use can set properties anonymously.
        /// </summary>
        /// <param name="idItems"></param>
        /// <param name="itemValue"></param>
        public void SetDriverItem(string[] idItems, string itemValue)
        {
            // Only the "t" group accepts a string item; other groups are ignored.
            if (idItems[1] != "t")
            {
                return;
            }
            try
            {
                switch (idItems[2])
                {
                    case "ramp":
                        {
                            // The text is parsed into a whole new ramp, which replaces the old
                            // one.
                            RampControl ramp = Utility.StringToRamp(itemValue);
                            // The parsed ramp takes the existing on/off state so that replacing
                            // the ramp does not switch the program on or off.
                            ramp.State = m_method.Setpoints.Temperature.State;
                            m_method.Setpoints.Temperature = ramp;
                        }
                        break;
                }
            }
            catch (System.IndexOutOfRangeException)
            {
            }
            catch (NullReferenceException)
            {
            }
        }
        // ***** ***** ***** ***** ***** ***** ***** ***** ***** ***** ***** *****
        // *****
        // ***** Logic Controller Support
        // *****
        // ***** ***** ***** ***** ***** ***** ***** ***** ***** ***** ***** *****
        #region LCSupport
        public static int CheckConsistency(GC_ConfigurationFixed methConfigF, VariableConfiguration methConfigV, GC_ConfigurationFixed gcConfigF, VariableConfiguration gcConfigV, StringBuilder report)
        {
            // Counts mismatches between the method's configuration and the instrument's; a
            // positive total means the method does not fit as configured.
            int returnValue = 0;

            // Set to true to allow temporary non conformance for OvenConfig and Cryoconfig.
            bool ignoreOvenConfigDifferences = 0 != (GasChromatograph.IgnoreConfigDiffs & GasChromatograph.EUseMethod.Oven);

            StringBuilder bldr = new StringBuilder();

            // create a list of comparisons to make
            if (methConfigV.Oven.Type != gcConfigV.Oven.Type)
            {
                tsGC.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "...CheckOvenConsistency, Oven Variable Config Type not consistent");
                // Each line shows the method value first and the instrument value second, as
                // display text.
                bldr.AppendLine(String.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, u18N.TYPE, GCLists.OvenTypeIds.Display(methConfigV.Oven.Type), GCLists.OvenTypeIds.Display(gcConfigV.Oven.Type)));
                if (!ignoreOvenConfigDifferences)
                {
                    ++returnValue;
                }
            }

            if (methConfigV.Oven.Voltage != gcConfigV.Oven.Voltage)
            {
                tsGC.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "...CheckOvenConsistency, Oven Variable Config Voltage not consistent");
                bldr.AppendLine(String.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, u18N.CR_Voltage, GCLists.ACVoltageIds.Display(methConfigV.Oven.Voltage), GCLists.ACVoltageIds.Display(gcConfigV.Oven.Voltage)));
                if (!ignoreOvenConfigDifferences)
                {
                    ++returnValue;
                }
            }

            if (methConfigV.Oven.SlowFan != gcConfigV.Oven.SlowFan)
            {
                tsGC.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "...CheckOvenConsistency, Oven Variable Config Slow Fan not consistent");
                bldr.AppendLine(String.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, u18N.CR_SlowFan, ((methConfigV.Oven.SlowFan) ? u18N.YES : u18N.NO), ((gcConfigV.Oven.SlowFan) ? u18N.YES : u18N.NO)));
                if (!ignoreOvenConfigDifferences)
                {
                    ++returnValue;
                }
            }

            // A cryo type difference is always counted, whatever the ignore mask says, and adds
            // the CantChange weight instead of 1.
            if (methConfigF.CryoType != gcConfigF.CryoType)
            {
                tsGC.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "...CheckOvenConsistency, Oven Fixed Config CryoType not consistent");
                bldr.AppendLine(String.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, u18N.CR_CryoType, GCLists.CryoTypeIds.Display(methConfigF.CryoType), GCLists.CryoTypeIds.Display(gcConfigF.CryoType)));
                returnValue += GasChromatograph.CantChange;
            }

            // The text goes into the shared report only when something was counted, so differences
            // that the ignore mask hid are dropped along with their text. For example, a
            // voltage-only difference with the mask set returns 0 and adds no text.
            if (returnValue > 0)
            {
                bldr.Insert(0, u18N.OVEN + Environment.NewLine);
                report.AppendLine(bldr.ToString());
            }

            return returnValue;
        }

        public static int CheckMaxOvenTempConsistency(RampControl rcOven, VariableConfiguration gcConfigV, StringBuilder report)
        {
            int returnValue = 0;

            StringBuilder bldr = new StringBuilder();

            tsGC.TraceEvent(System.Diagnostics.TraceEventType.Verbose, System.Threading.Thread.CurrentThread.ManagedThreadId, "Entering ProcessIF.CheckMaxOvenTempConsistency.");

            // Get the max oven temp from the physical method
            double OvenMaxTemp = Utility.MaxRampValue(rcOven, true);

            tsGC.TraceEvent(System.Diagnostics.TraceEventType.Verbose, System.Threading.Thread.CurrentThread.ManagedThreadId, "...Utility.MaxRampValue calculated MaxOvenTemp to be {{{0}}}.", OvenMaxTemp);

            double configUp = gcConfigV.Oven.MaximumTemperature;

            // Equal values pass; only a method peak strictly above the configured maximum counts.
            // For example, a peak of 350 with a maximum of 325 counts as one mismatch.
            if (OvenMaxTemp > configUp)
            {
                tsGC.TraceEvent(System.Diagnostics.TraceEventType.Verbose, System.Threading.Thread.CurrentThread.ManagedThreadId, "...MethodMaxOvenTemp is GREATER than GC Config OvenMax {{{0}}}, return false.", configUp);

                // Both temperatures are formatted through the temperature units conversion, so the
                // report uses the display unit.
                bldr.AppendLine(String.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS,
                    u18N.OVEN + " " + u18N.MAX_TEMPERATURE,
                    Units.RawToFormat(OvenMaxTemp, UnitsTypes.Temperature, true),
                    Units.RawToFormat(configUp, UnitsTypes.Temperature, true)));

                returnValue++;
            }
            else
            {
                tsGC.TraceEvent(System.Diagnostics.TraceEventType.Verbose, System.Threading.Thread.CurrentThread.ManagedThreadId, "...MethodMaxOvenTemp is LESS than GC Config OvenMax {{{0}}}, return true.", configUp);
            }

            // Unlike CheckConsistency, the report text here is written even when the ignore mask
            // later zeroes the return value.
            if (returnValue > 0)
            {
                bldr.Insert(0, u18N.OVEN + Environment.NewLine);

                report.AppendLine(bldr.ToString());
            }

            // allow temporary non-conformances if true
            return ((GasChromatograph.IgnoreConfigDiffs & GasChromatograph.EUseMethod.Oven) == 0) ? returnValue : 0;
        }
        #endregion
        // ***** ***** ***** ***** ***** ***** ***** ***** ***** ***** ***** *****
        // *****
        // ***** Logic Controller Support, ends
        // *****
        // ***** ***** ***** ***** ***** ***** ***** ***** ***** ***** ***** *****
    }
}
