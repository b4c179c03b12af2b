using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;

using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.AgGCDB;
using Agilent.Analytical.GC7890.GCModel.AuditTrail;
using Agilent.Analytical.GC7890.GCModel.Reporting;
using Agilent.Analytical.UIShared;

namespace Agilent.Analytical.GC7890.GCModel
{

    /// <summary>
    ///  GCInlet serves as the base class for all inlet types of the GC
    /// </summary>
    public class GCInlet : GCGasSource
    {

        /// <summary>
        /// Names the setpoint that was just edited. UpdateFlowValues uses it to choose which of
        /// total flow, split ratio and purge flow to recompute from the others.
        /// </summary>
        public enum FlowCalcChange
        {
            FCCSplitFlow,
            FCCSplitRatio,
            FCCPurgeFlow,
            FCCSeptumPurgeFlow,
            FCCSeptumPurgeState,
            FCCTotalFlow,
            FCCPressure
        };

        /// <summary>
        /// Variable configuration for this position, holding the gas and cryo type. While it is
        /// null, Gas returns None and SetGas does nothing.
        /// </summary>
        protected GC_InletInfo              m_gcInletInfo;
        /// <summary>
        /// Fixed hardware configuration. When it is null the device type reads as None,
        /// configuration reports come out empty or null, and HasHeater returns false.
        /// </summary>
        protected GC_ConfigurationFixedInlet   m_fixedConfig;
        /// <summary>
        /// Method setpoints for this inlet, held by reference and exchanged with the Method through
        /// ImportFromContract and ExportToContract. Most reporting, comparison and pneumatic
        /// members dereference it without a null check, so it must be set before they are called;
        /// only ReportParameters and ReportParametersX test it for null.
        /// </summary>
        protected InletMethod               m_inletControl;

        /// <summary>
        /// One trace source for every inlet and for the static helpers; CheckConsistency and
        /// IsInletAnySSL write Information events to it.
        /// </summary>
        public static TraceSource tsGC = new TraceSource("GC7890:", SourceLevels.Verbose);

        /// <summary>
        /// Read from the metadata extensions on every access, not cached in this class.
        /// </summary>
        public static double CRYO_AIR_TEMPERATURE_RANGE_MIN
        {
            get { return WSMetadata.Extensions.Inlet.CryoMinAirTemp; }
        }

        //
        //  Create a GCInlet, more specific than some others because the "VariableConfiguration" object in GC_Configuration contains both
        //  base column type objects (GC_ColumnInfo) and more specific inlet type objects (e.g. SplitSplitless)
        public static GCInlet MakeGCInlet(int id, GC_ConfigurationFixedInlet fixedConfig, GC_InletInfo variableConfig)
        {
            // A null fixed configuration skips the switch and yields a plain GCInlet, whose type
            // then reads as None.
            if (fixedConfig != null)
            {
                switch (fixedConfig.TypeID)
                {
                    // Care needs to be taken, if the handling between inlet types will be the same, please group these cases
                    // by what is different and what the same rules are with which return value to handle.
                    //
                    case DeviceTypeID.ColdOnColumn:
                        return new CoolOnColumnInlet(id, fixedConfig, variableConfig);
                    case DeviceTypeID.ProgrammableMultimode:
                        return new PCMInlet(id, fixedConfig, variableConfig);
                    case DeviceTypeID.Purged_Packed:
                        return new PurgedPackedInlet(id, fixedConfig, variableConfig);
                    // ZenPack and ZenSplit get their own subclasses, separate from Purged_Packed
                    // and the split family.
                    case DeviceTypeID.ZenPack:
                        return new PurgedPackedZenInlet(id, fixedConfig, variableConfig);
                    case DeviceTypeID.ProgramTempVap:
                        return new PTVInlet(id, fixedConfig, variableConfig);
                    case DeviceTypeID.ProgramTempVap2:
                        return new PTV2Inlet(id, fixedConfig, variableConfig);
                    // Split, Split10to1 and Splitless share one class; the exact variant remains
                    // visible through TypeID in the fixed configuration.
                    case DeviceTypeID.Split:
                    case DeviceTypeID.Split10to1:
                    case DeviceTypeID.Splitless:
                        return new SplitSplitlessInlet(id, fixedConfig, variableConfig);
                    case DeviceTypeID.ZenSplit:
                        return new SplitSplitlessZenInlet(id, fixedConfig, variableConfig);
                    case DeviceTypeID.Volatiles_HTS:
                        return new VolatilesInlet(id, fixedConfig, variableConfig);
                    // Types without a case here fall through to the base GCInlet below.
                    default:
                        break;
                }
            }
            // Fallback object: every type-specific behaviour comes only from the members of this
            // base class.
            return new GCInlet(id, fixedConfig, variableConfig);
        }

        //
        //  Property:   Method (replaces "Control")
        //
        public InletMethod Method
        {
            get { return m_inletControl; }
            set { m_inletControl = value; }
        }

        //
        //  Property:   Configuration (replaces "Info")
        //
        public GC_InletInfo Configuration
        {
            get { return m_gcInletInfo; }
            // Replacing this changes what Gas, SetGas and ExportToContract(GC_Configuration) work
            // with; the type and Name set in the constructor stay as they were.
            set { m_gcInletInfo = value; }
        }

        //
        //  Property:   FixedConfiguration
        //
        public GC_ConfigurationFixedInlet FixedConfiguration
        {
            // Read-only to callers; only the constructor and ImportFromContract(GC_Configuration)
            // replace it.
            get { return m_fixedConfig; }
        }

        //
        //  Constructor
        //
        public GCInlet(int id, GC_ConfigurationFixedInlet fixedConfig, GC_InletInfo variableConfig) : base(id, string.Empty)
        {
            // Both configuration objects are stored before getType runs, because the default
            // getType reads m_fixedConfig.
            m_fixedConfig = fixedConfig;
            m_gcInletInfo = variableConfig;
            // getType is virtual and is called from this base constructor. An override therefore
            // runs before the derived constructor body and can rely only on the fields assigned
            // just above.
            m_type = getType();
            // The type's display text is the default Name. ApplyLabels may replace it later, and
            // Description and ShortDesc fall back to the type text if Name ends up empty.
            Name = GCLists.DeviceTypeIds.Display(m_type);
        }

        /// <summary>
        /// By default the device type is the configured TypeID (None without a fixed
        /// configuration), and derived inlets may report a different one.
        /// </summary>
        protected virtual DeviceTypeID getType()
        {
            return m_fixedConfig == null ? DeviceTypeID.None : m_fixedConfig.TypeID;
        }

        //
        //  Method Wizard Integration: export to DRS schema
        //
        public override void ExportToContract(GC_Configuration config)
        {
            // Writes both halves at index m_id, so the contract's inlet arrays must already be
            // long enough to hold this position.
            config.Fixed.Inlet[m_id] = m_fixedConfig;
            config.Variable.Inlet[m_id] = m_gcInletInfo;
        }

        //
        //  Method Wizard Integration: DRS override for adding to a Method
        //
        public override void ExportToContract(Method method)
        {
            if (method != null && method.GC != null)
            {
                if (method.GC.Inlet == null)
                {
                    // A missing array is created with two default entries, one each for front and
                    // back. Ids of 2 or more then fail the length check and are skipped.
                    method.GC.Inlet = new InletMethod[] { new InletMethod(), new InletMethod() };
                }
                if (m_id < method.GC.Inlet.Length)
                {
                    // Stores the inlet's own setpoint object, so later edits made through either
                    // reference are visible through the other.
                    method.GC.Inlet[m_id] = m_inletControl;
                }
            }
        }

        //
        //  Method Wizard Integration: import DRS data from GC_Configuration
        //
        public override void ImportFromContract(GC_Configuration config)
        {
            // Replaces both configuration halves from index m_id. The device type and Name worked
            // out in the constructor are not recomputed here.
            m_fixedConfig = config.Fixed.Inlet[m_id];
            m_gcInletInfo = config.Variable.Inlet[m_id];
        }

        //
        //  Method Wizard Integration: import DRS data from Method
        //
        public override void ImportFromContract(Method method)
        {
            // As in the export, an inlet whose id is beyond the array length is skipped.
            if (method != null && method.GC.Inlet != null && m_id < method.GC.Inlet.Length)
            {
                m_inletControl = method.GC.Inlet[m_id];
            }
        }

        //
        //  ToString
        //
        //  Human readable description
        //
        public override string ToString()
        {
            // Reports only channel 0's gas, the single channel an inlet has.
            return base.ToString() + " carrier gas is " + Gas(0).ToString();
        }

        /// <summary>
        /// Returns null when no liner has been applied. Otherwise it returns the database
        /// description with everything up to the first colon removed, plus the one character after
        /// it; for example, "P1: Straight 4 mm" becomes "Straight 4 mm".
        /// </summary>
        internal ParameterType ReportLinerInfo()
        {
            if (Liner == null)
            {
                return null;
            }
            string liner = DBAccess.Describe(Liner);
            if (liner.Contains(":"))
            {
                int ndx = liner.IndexOf(':');
                // Skips the colon and the character that follows it, so the text is expected to
                // have a space after the colon.
                liner = liner.Substring(ndx + 2);
            }
            return new ParameterType("LINER", string.Empty, liner);
        }

        /// <summary>
        /// Only positions 0 and 1 have label ids; other positions keep their type-based Name.
        /// </summary>
        public override void ApplyLabels(GCComponent.CPLabel cpLabel)
        {
            // Supports CriticalPlus Update:
            //   - Inlet A min name = "Front \r\n(SSL)" default = "Inlet A"
            //   - Inlet B min name = "Back \r\n(FID)" default = "Inlet B"
            string labelName = null;
            switch (Id)
            {
                case 0:
                    labelName = cpLabel.Get(GCComponent.CPF_LABEL_ID.Title_F_Inlet);
                    break;
                case 1:
                    labelName = cpLabel.Get(GCComponent.CPF_LABEL_ID.Title_B_Inlet);
                    break;
            }
            // A null or empty label leaves both Name and the channel-partner flag unchanged.
            if (!string.IsNullOrEmpty(labelName))
            {
                Name = labelName;
                m_hasChannelPartnerLabels = true;
            }
        }

        //
        //  Aggregator/Composite Bits
        // 
        public virtual bool HasHeater
        {
            get
            {
                // Returns false when the fixed configuration or its heater entry is absent (caught
                // as a null reference) or when an index lookup fails; otherwise returns the
                // heater's ConfiguredForGC flag.
                try
                {
                    return m_fixedConfig.Heater.ConfiguredForGC;
                }
                catch (NullReferenceException)
                {
                    return false;
                }
                catch (IndexOutOfRangeException)
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Split flow is split ratio times the channel-0 column flow. For example, ratio 50 with a
        /// column flow of 1.2 gives 60, and a zero column flow gives zero whatever the ratio.
        /// </summary>
        public virtual double GetSplitFlow()
        {
            return m_inletControl.Setpoints.Operation.SplitRatio * GetColumnFlow(0);
        }

        /// <summary>
        /// Builds a fresh configuration object on every read, so changing the returned object does
        /// not affect the inlet.
        /// </summary>
        public override IPBModelConfigurationComponentConfiguration IPBComponentConfiguration
        {
            get
            {
                IPBModelConfigurationComponentConfiguration result = new IPBModelConfigurationComponentConfiguration();
                switch (m_id)
                {
                    // Replace name with the inlet's report name.
                    case 0:
                        // Report names are fixed identifiers, not localized text; ids other than 0
                        // and 1 keep the object's default name.
                        result.name = "FrontInlet";
                        break;
                    case 1:
                        result.name = "BackInlet";
                        break;
                }
                // Replace type attribute with the inlet's device type.
                result.Type = TypeId.ToString();
                return result;
            }
        }

        /// <summary>
        /// Counts four operation modes as splitless; any other value returns false. Unlike the
        /// private IsSplitlessMode, this set includes SplitlessInternalSplitVent.
        /// </summary>
        public static bool IsSplitless(InletMethodSetpointsOperationMode mode)
        {
            switch (mode)
            {
                case InletMethodSetpointsOperationMode.Splitless:
                case InletMethodSetpointsOperationMode.PulsedSplitless:
                case InletMethodSetpointsOperationMode.SplitlessInternalSplitVent:
                case InletMethodSetpointsOperationMode.VolatilesInletPurgedSplitless:
                    return true;
                default:
                    return false;
            }
        }
        //
        //  Inlet Purge on?/off?/switchable?
        //
        // true if allowed to be off, but currently is, and is switchable
        public virtual bool InletPurgeIsSwitchable()
        {
            // The base inlet never offers a switchable septum purge. An override returning true
            // turns on the septum purge mode lines in reports and audit trails.
            return false;
        }

        /// <summary>
        /// The channel argument and any pressure ramp steps are ignored; only the initial pressure
        /// setpoint is returned.
        /// </summary>
        public override double GetPressure(int channel)
        {
            //  channel applies to multi-channel inlet, e.g. TwoSaver
            return m_inletControl.Setpoints.Pressure.InitialValue;
        }

        public override void ApplyConsumables(
                    Liner[] liners,
                    Syringe[] syringes,
                    GC_ColumnInfo[] columns)
        {
            // Will be overridden for different inlet types
            Liner = liners[Id];
        }

        /// <summary>
        /// Set by ApplyConsumables. While it is null, the configuration reports leave out the
        /// liner.
        /// </summary>
        public Liner Liner { get; set; }

        /// <summary>
        /// Parameter-list counterpart of InletCommonParams, with the same selection rules so the
        /// text and structured reports agree.
        /// </summary>
        private IEnumerable<ParameterType> InletCommonParamsX()
        {
            List<ParameterType> list = new List<ParameterType>();
            // The heater is listed for every type except ProgramTempVap and ProgramTempVap2 inlets
            // that have no heater. For example, a ProgramTempVap with HasHeater false skips this
            // block entirely.
            if ((m_type != DeviceTypeID.ProgramTempVap
                || (m_type == DeviceTypeID.ProgramTempVap && HasHeater))
                && (m_type != DeviceTypeID.ProgramTempVap2 || (m_type == DeviceTypeID.ProgramTempVap2 && HasHeater)))
            {
                // While COCTrackOven is set, the heater line is left out.
                if (!m_inletControl.Setpoints.COCTrackOven)
                {
                    list.Add(ParameterType.ParameterOnOff("HEATER", m_inletControl.Setpoints.Temperature.State, m_inletControl.Setpoints.Temperature.InitialValue, UnitsTypes.TemperatureC));
                }
            }
            // The pressure entry takes its on/off state from TotalFlowState, the same state
            // GetState reports.
            list.Add(ParameterType.ParameterOnOff("PRESSURE", m_inletControl.Setpoints.TotalFlowState, m_inletControl.Setpoints.Pressure.InitialValue, UnitsTypes.PressurePSI));
            // ColdOnColumn inlets get no total-flow entry.
            if (m_type != DeviceTypeID.ColdOnColumn)
            {
                list.Add(ParameterType.ParameterOnOff("TOTAL_FLOW", m_inletControl.Setpoints.TotalFlowState, m_inletControl.Setpoints.TotalFlow, UnitsTypes.Flow));
            }
            // ProgrammableMultimode inlets get no septum purge entries. The SWITCHED mode entry
            // appears only when InletPurgeIsSwitchable is true and the method has switching turned
            // on.
            if (m_type != DeviceTypeID.ProgrammableMultimode)
            {
                list.Add(ParameterType.ParameterOnOff("SEPTUM_PURGE_FLOW", m_inletControl.Setpoints.SeptumPurgeState, m_inletControl.Setpoints.SeptumPurgeFlow, UnitsTypes.Flow));
                if (InletPurgeIsSwitchable() && m_inletControl.Setpoints.SeptumPurgeSwitching)
                {
                    list.Add(new ParameterType("SEPTUM_PURGE_MODE", null, u18N.SWITCHED));
                }
            }
            return list;
        }

        /// <summary>
        /// Diffs the setpoints every inlet shares. This inlet is the old side and other is the new
        /// side, and the same type gates as the reports apply.
        /// </summary>
        private IEnumerable<AuditTrailEntryType> ComparedCommonInletParams(GCInlet other)
        {
            List<AuditTrailEntryType> list = new List<AuditTrailEntryType>();
            if ((m_type != DeviceTypeID.ProgramTempVap
                || (m_type == DeviceTypeID.ProgramTempVap && HasHeater))
                && (m_type != DeviceTypeID.ProgramTempVap2 || (m_type == DeviceTypeID.ProgramTempVap2 && HasHeater)))
            {
                // The list is still empty at this point, so after this call its Count shows
                // whether the track-oven flag differs between the two sides.
                GasChromatograph.ListAccumulate(list, AuditTrailEntryType.CompareBoolSetpoints(ConnectionX() + " " + u18N.TRACK_OVEN, m_inletControl.Setpoints.COCTrackOven, other.m_inletControl.Setpoints.COCTrackOven));
                // A non-empty list here means the track-oven flag changed. If the other (new)
                // method now heats on its own, its heater setpoint is logged as added instead of compared.
                if (list.Count > 0)
                {
                    if (!other.m_inletControl.Setpoints.COCTrackOven)
                    {
                        ParameterType p = ParameterType.ParameterOnOff("HEATER", other.m_inletControl.Setpoints.Temperature.State, other.m_inletControl.Setpoints.Temperature.InitialValue, UnitsTypes.TemperatureC);
                        list.Add(new AuditTrailEntryType(OperationEnum.Added, string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, ConnectionX() + " " + p.Name, p.Value + p.Unit)));
                    }
                }
                else if (!m_inletControl.Setpoints.COCTrackOven)
                {
                    // The flag is unchanged and the inlet heats on its own, so heater state and
                    // temperature are compared directly. When both sides track the oven, no heater
                    // entry is made.
                    GasChromatograph.ListAccumulate(list, AuditTrailEntryType.CompareOnOffSetpoints(ConnectionX() + " " + u18N.HEATER, m_inletControl.Setpoints.Temperature.State, m_inletControl.Setpoints.Temperature.InitialValue, other.m_inletControl.Setpoints.Temperature.State, other.m_inletControl.Setpoints.Temperature.InitialValue, UnitsTypes.TemperatureC));
                }
            }
            // Pressure, total flow and septum purge flow are compared with the same type
            // exclusions the reports use.
            GasChromatograph.ListAccumulate(list, AuditTrailEntryType.CompareOnOffSetpoints(ConnectionX() + " " + u18N.PRESSURE, m_inletControl.Setpoints.Pressure.State, m_inletControl.Setpoints.Pressure.InitialValue, other.m_inletControl.Setpoints.Pressure.State, other.m_inletControl.Setpoints.Pressure.InitialValue, UnitsTypes.PressurePSI));
            if (m_type != DeviceTypeID.ColdOnColumn)
            {
                GasChromatograph.ListAccumulate(list, AuditTrailEntryType.CompareOnOffSetpoints(ConnectionX() + " " + u18N.TOTAL_FLOW, m_inletControl.Setpoints.TotalFlowState, m_inletControl.Setpoints.TotalFlow, other.m_inletControl.Setpoints.TotalFlowState, other.m_inletControl.Setpoints.TotalFlow, UnitsTypes.Flow));
            }
            if (m_type != DeviceTypeID.ProgrammableMultimode)
            {
                GasChromatograph.ListAccumulate(list, AuditTrailEntryType.CompareOnOffSetpoints(ConnectionX() + " " + u18N.SEPTUM_PURGE_FLOW, m_inletControl.Setpoints.SeptumPurgeState, m_inletControl.Setpoints.SeptumPurgeFlow, other.m_inletControl.Setpoints.SeptumPurgeState, other.m_inletControl.Setpoints.SeptumPurgeFlow, UnitsTypes.Flow));
            }
            // Purge mode is compared only when both sides can switch.
            if (InletPurgeIsSwitchable() && other.InletPurgeIsSwitchable())
            {
                GasChromatograph.ListAccumulate(list, AuditTrailEntryType.CompareStringSetpoints(ConnectionX() + " " + u18N.SEPTUM_PURGE_MODE, m_inletControl.Setpoints.SeptumPurgeSwitching ? u18N.SWITCHED : u18N.NOT_SWITCHED, other.m_inletControl.Setpoints.SeptumPurgeSwitching ? u18N.SWITCHED : u18N.NOT_SWITCHED));
            }
            // When only the new side can switch, its mode is logged as added. The opposite case,
            // where only the old side can switch, logs nothing.
            if (!InletPurgeIsSwitchable() && other.InletPurgeIsSwitchable())
            {
                list.Add(new AuditTrailEntryType(OperationEnum.Added, string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, ConnectionX() + " " + u18N.SEPTUM_PURGE_MODE, other.m_inletControl.Setpoints.SeptumPurgeSwitching ? u18N.SWITCHED : u18N.NOT_SWITCHED)));
            }
            return list;
        }

        //
        //  EVERY INLET: provide this set of parameter strings
        //
        private string InletCommonParams()
        {
            // Text counterpart of InletCommonParamsX. Any exception is swallowed, and the lines
            // appended before it are returned.
            StringBuilder sb = new StringBuilder();
            try
            {
                if (((m_type != DeviceTypeID.ProgramTempVap)
                    || ((m_type == DeviceTypeID.ProgramTempVap) && HasHeater))
                    && ((m_type != DeviceTypeID.ProgramTempVap2) || ((m_type == DeviceTypeID.ProgramTempVap2) && HasHeater)))
                {
                    if (!m_inletControl.Setpoints.COCTrackOven)
                    {
                        sb.AppendLine(GCComponent.FormatOnOffValEx(u18N.HEATER, m_inletControl.Setpoints.Temperature.State, m_inletControl.Setpoints.Temperature.InitialValue, UnitsTypes.TemperatureC, true));
                    }
                }
                // Both the pressure and total-flow lines show GetState(0), which is
                // TotalFlowState.
                sb.AppendLine(GCComponent.FormatOnOffValEx(u18N.PRESSURE, GetState(0), m_inletControl.Setpoints.Pressure.InitialValue, UnitsTypes.PressurePSI, true));
                if (m_type != DeviceTypeID.ColdOnColumn)
                {
                    sb.AppendLine(GCComponent.FormatOnOffValEx(u18N.TOTAL_FLOW, GetState(0), m_inletControl.Setpoints.TotalFlow, UnitsTypes.Flow, true));
                }
                if (m_type != DeviceTypeID.ProgrammableMultimode)
                {
                    sb.AppendLine(GCComponent.FormatOnOffValEx(u18N.SEPTUM_PURGE_FLOW, m_inletControl.Setpoints.SeptumPurgeState, m_inletControl.Setpoints.SeptumPurgeFlow, UnitsTypes.Flow, true));
                    if (InletPurgeIsSwitchable() && m_inletControl.Setpoints.SeptumPurgeSwitching)
                    {
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.SEPTUM_PURGE_MODE, u18N.SWITCHED, null));
                    }
                }
            }
            catch
            {
            }
            return sb.ToString();
        }

        /// <summary>
        /// With the saver on, the value carries the flow and the time after which it applies; with
        /// it off, only state and flow. CompareGasSaver therefore notices a time change only while
        /// the saver is on.
        /// </summary>
        private ParameterType FormatGasSaverX()
        {
            if (m_inletControl.Setpoints.GasSaver.State == OnOffState.On)
            {
                return ParameterType.ParameterOnOff_Sep_P2("GAS_SAVER", m_inletControl.Setpoints.GasSaver.State, m_inletControl.Setpoints.GasSaver.Flow, UnitsTypes.Flow, u18N.AFTER, m_inletControl.Setpoints.GasSaver.Time, UnitsTypes.InjTime);
            }
            return ParameterType.ParameterOnOff("GAS_SAVER", m_inletControl.Setpoints.GasSaver.State, m_inletControl.Setpoints.GasSaver.Flow, UnitsTypes.Flow);
        }

        /// <summary>
        /// Compares the two formatted Value strings, so a change in state, flow or time (while on)
        /// produces a single string-change entry.
        /// </summary>
        private AuditTrailEntryType CompareGasSaver(GCInlet other)
        {
            ParameterType p1 = FormatGasSaverX();
            ParameterType p2 = other.FormatGasSaverX();
            return AuditTrailEntryType.CompareStringSetpoints(ConnectionX() + " " + u18N.GAS_SAVER, p1.Value, p2.Value);
        }

        private string FormatGasSaver()
        {
            // Stays null if the setpoints cannot be read. When the saver is on, the simple on/off
            // line is replaced by the flow-after-time form.
            string result = null;
            try
            {
                result = GCComponent.FormatOnOffValEx(u18N.GAS_SAVER, m_inletControl.Setpoints.GasSaver.State, m_inletControl.Setpoints.GasSaver.Flow, UnitsTypes.Flow, true);
                if (m_inletControl.Setpoints.GasSaver.State == OnOffState.On)
                {
                    result = GCComponent.FormatOnOffEx_Sep_P2(u18N.GAS_SAVER, m_inletControl.Setpoints.GasSaver.State, m_inletControl.Setpoints.GasSaver.Flow, UnitsTypes.Flow, u18N.AFTER, m_inletControl.Setpoints.GasSaver.Time, UnitsTypes.InjTime);
                }
            }
            catch
            {
            }
            return result;
        }

        private string FormatInletMode()
        {
            // Returns localized mode text. Any exception, such as absent setpoints, yields
            // UNKNOWN.
            string mode = string.Empty;
            try
            {
                switch (m_type)
                {
                    // ColdOnColumn inlets report track-oven or ramped temperature from
                    // COCTrackOven instead of the operation mode.
                    case DeviceTypeID.ColdOnColumn:
                        if (m_inletControl.Setpoints.COCTrackOven)
                        {
                            mode = u18N.TRACK_OVEN;
                        }
                        else
                        {
                            mode = u18N.RAMPED_TEMP;
                        }
                        break;
                    default:
                        i18NEnum<InletMethodSetpointsOperationMode> allowed = new i18NEnum<InletMethodSetpointsOperationMode>();
                        // i18NEnum maps the mode enum to its display text; a new instance is made
                        // on each call.
                        mode = allowed.Display(m_inletControl.Setpoints.Operation.Mode);
                        break;
                }
            }
            catch
            {
                mode = u18N.UNKNOWN;
            }
            return mode;
        }

        /// <summary>
        /// Each block below is tested on its own, so one mode can add several lines. For example,
        /// PulsedSplitless with a capillary column gives gas saver, pulse pressure and purge flow
        /// lines, while Split gives gas saver, split ratio and split flow lines.
        /// </summary>
        protected string ReportSplitterParameters()
        {
            StringBuilder sb = new StringBuilder();

            // not sure about Volatiles_LVI support (0008172)
            // (not a split/split, and volatiles inlet has restrictions on capillary on front and inlet level on back)
            if (m_inletControl.Setpoints.Operation.Mode != InletMethodSetpointsOperationMode.SplitlessInternalSplitVent
                && CheckForCapillaryColumn())
            {
                // CheckForCapillaryColumn gates both this line and the split lines;
                // SplitlessInternalSplitVent never gets a gas saver line.
                sb.AppendLine(FormatGasSaver());
            }

            // not sure about Volatiles_LVI below either. (does it only make sense for capillary columns?)
            if (m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.PulsedSplit
                || m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.Split)
            {
                if (CheckForCapillaryColumn())
                {
                    // The ratio is printed with ":1". Split flow comes from GetSplitFlow, so it
                    // depends on the current column flow as well as the ratio.
                    sb.AppendLine(GCComponent.Format_One_Param(u18N.SPLIT_RATIO, m_inletControl.Setpoints.Operation.SplitRatio, ":1"));
                    sb.AppendLine(GCComponent.Format_One_ParamEx(u18N.SPLIT_FLOW, GetSplitFlow(), UnitsTypes.Flow, true));
                }
            }
            // PP pulse pressure enabled when Pulsed Split||Pulsed Splitless only
            if (m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.PulsedSplit
                || m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.PulsedSplitless)
            {
                // Pulsed modes show the pulse pressure together with the time until which it
                // holds.
                sb.AppendLine(GCComponent.Format_P1_Sep_P2(u18N.INJ_PULSE_PRESSURE, m_inletControl.Setpoints.Operation.PulsePressure, UnitsTypes.PressurePSI, u18N.UNTIL, m_inletControl.Setpoints.Operation.PulseTime, UnitsTypes.InjTime));
            }
            // Volatiles inlets are never 'pulsed', so 'SplitMode' is purge flow too.  PM putting PP = PurgeFlow here separately allows both volatiles inlets to share the code
            if (m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.VolatilesInletPurgedSplitless
                || m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.Splitless
                || m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.PulsedSplitless)
            {
                // Purge flow is shown with the time at which it applies.
                // SplitlessInternalSplitVent is not in this set, so it gets no purge line.
                sb.AppendLine(GCComponent.Format_P1_Sep_P2(u18N.PURGE_FLOW_SPLIT_VENT, m_inletControl.Setpoints.Operation.PurgeFlow, UnitsTypes.Flow, u18N.AT, m_inletControl.Setpoints.Operation.PurgeTime, UnitsTypes.InjTime));
            }
            return sb.ToString();
        }

        /// <summary>
        /// These three mode groups drive CompareSplitterParameters and repeat the conditions the
        /// report methods test inline.
        /// </summary>
        private bool IsSplitMode()
        {
            return m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.PulsedSplit || m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.Split;
        }

        private bool IsPulsedMode()
        {
            return m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.PulsedSplit || m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.PulsedSplitless;
        }

        /// <summary>
        /// Unlike the static IsSplitless, this group leaves out SplitlessInternalSplitVent.
        /// </summary>
        private bool IsSplitlessMode()
        {
            return m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.VolatilesInletPurgedSplitless || m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.Splitless || m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.PulsedSplitless;
        }

        /// <summary>
        /// Parameter-list counterpart of ReportSplitterParameters, with the same gates on mode and
        /// capillary column.
        /// </summary>
        protected IEnumerable<ParameterType> ReportSplitterParametersX()
        {
            List<ParameterType> list = new List<ParameterType>();
            if (m_inletControl.Setpoints.Operation.Mode != InletMethodSetpointsOperationMode.SplitlessInternalSplitVent
                && CheckForCapillaryColumn())
            {
                list.Add(FormatGasSaverX());
            }

            if (m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.PulsedSplit
                || m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.Split)
            {
                if (CheckForCapillaryColumn())
                {
                    // The ratio goes in as text with ":1" as its unit; split flow goes in as a
                    // number in flow units.
                    list.Add(new ParameterType("SPLIT_RATIO", ":1", m_inletControl.Setpoints.Operation.SplitRatio.ToString()));
                    list.Add(new ParameterType("SPLIT_FLOW", UnitsTypes.Flow, GetSplitFlow()));
                }
            }
            if (m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.PulsedSplit
                || m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.PulsedSplitless)
            {
                list.Add(new ParameterType("INJ_PULSE_PRESSURE", m_inletControl.Setpoints.Operation.PulsePressure, UnitsTypes.PressurePSI, u18N.UNTIL, m_inletControl.Setpoints.Operation.PulseTime, UnitsTypes.InjTime));
            }

            if (m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.VolatilesInletPurgedSplitless
                || m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.Splitless
                || m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.PulsedSplitless)
            {
                list.Add(new ParameterType("PURGE_FLOW_SPLIT_VENT", m_inletControl.Setpoints.Operation.PurgeFlow, UnitsTypes.Flow, u18N.AT, m_inletControl.Setpoints.Operation.PurgeTime, UnitsTypes.InjTime));
            }

            return list;
        }

        /// <summary>
        /// Each mode group follows one pattern: present on both sides compares values; only on the
        /// old side (this) logs a deletion; only on the new side (other) logs an addition carrying
        /// the new value.
        /// </summary>
        protected IEnumerable<AuditTrailEntryType> CompareSplitterParameters(GCInlet other)
        {
            List<AuditTrailEntryType> list = new List<AuditTrailEntryType>();
            // The gas saver is compared unconditionally, without the capillary-column or mode
            // gates the reports apply.
            GasChromatograph.ListAccumulate(list, CompareGasSaver(other));
            if (IsSplitMode() && other.IsSplitMode())
            {
                GasChromatograph.ListAccumulate(list, AuditTrailEntryType.CompareDoubleSetpoints(ConnectionX() + " " + u18N.SPLIT_RATIO, m_inletControl.Setpoints.Operation.SplitRatio, other.m_inletControl.Setpoints.Operation.SplitRatio, ":1"));
                // Each side's split flow comes from its own column flow, so split flow can differ
                // even when the ratios are equal.
                GasChromatograph.ListAccumulate(list, AuditTrailEntryType.CompareDoubleSetpoints(ConnectionX() + " " + u18N.SPLIT_FLOW, GetSplitFlow(), other.GetSplitFlow(), UnitsTypes.Flow));
            }
            if (IsSplitMode() && !other.IsSplitMode())
            {
                list.Add(new AuditTrailEntryType(OperationEnum.Deleted, string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, ConnectionX() + " " + u18N.SPLIT_RATIO)));
                list.Add(new AuditTrailEntryType(OperationEnum.Deleted, string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, ConnectionX() + " " + u18N.SPLIT_FLOW)));
            }
            // Additions are formatted through ParameterType, so their value and unit text follow
            // the same formatting as the parameter reports.
            if (!IsSplitMode() && other.IsSplitMode())
            {
                ParameterType p1 = new ParameterType("SPLIT_RATIO", ":1", other.m_inletControl.Setpoints.Operation.SplitRatio.ToString());
                ParameterType p2 = new ParameterType("SPLIT_FLOW", UnitsTypes.Flow, other.GetSplitFlow());
                list.Add(new AuditTrailEntryType(OperationEnum.Added, string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, ConnectionX() + " " + p1.Name, p1.Value + p1.Unit)));
                list.Add(new AuditTrailEntryType(OperationEnum.Added, string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, ConnectionX() + " " + p2.Name, p2.Value + p2.Unit)));
            }
            // Pulse pressure and pulse time are compared as one combined string, so a change in
            // either gives a single entry.
            if (IsPulsedMode() && other.IsPulsedMode())
            {
                ParameterType p1 = new ParameterType("INJ_PULSE_PRESSURE", m_inletControl.Setpoints.Operation.PulsePressure, UnitsTypes.PressurePSI, u18N.UNTIL, m_inletControl.Setpoints.Operation.PulseTime, UnitsTypes.InjTime);
                ParameterType p2 = new ParameterType("INJ_PULSE_PRESSURE", other.m_inletControl.Setpoints.Operation.PulsePressure, UnitsTypes.PressurePSI, u18N.UNTIL, other.m_inletControl.Setpoints.Operation.PulseTime, UnitsTypes.InjTime);
                GasChromatograph.ListAccumulate(list, AuditTrailEntryType.CompareStringSetpoints(ConnectionX() + " " + u18N.INJ_PULSE_PRESSURE, p1.Value + p1.Unit, p2.Value + p2.Unit));
            }
            if (IsPulsedMode() && !other.IsPulsedMode())
            {
                list.Add(new AuditTrailEntryType(OperationEnum.Deleted, string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, ConnectionX() + " " + u18N.INJ_PULSE_PRESSURE)));
            }

            if (!IsPulsedMode() && other.IsPulsedMode())
            {
                ParameterType p = new ParameterType("INJ_PULSE_PRESSURE", other.m_inletControl.Setpoints.Operation.PulsePressure, UnitsTypes.PressurePSI, u18N.UNTIL, other.m_inletControl.Setpoints.Operation.PulseTime, UnitsTypes.InjTime);
                list.Add(new AuditTrailEntryType(OperationEnum.Added, string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, ConnectionX() + " " + u18N.INJ_PULSE_PRESSURE, p.Value + p.Unit)));
            }
            // Purge flow and purge time are likewise compared as one combined string.
            if (IsSplitlessMode() && other.IsSplitlessMode())
            {
                ParameterType p1 = new ParameterType("PURGE_FLOW_SPLIT_VENT", m_inletControl.Setpoints.Operation.PurgeFlow, UnitsTypes.Flow, u18N.AT, m_inletControl.Setpoints.Operation.PurgeTime, UnitsTypes.InjTime);
                ParameterType p2 = new ParameterType("PURGE_FLOW_SPLIT_VENT", other.m_inletControl.Setpoints.Operation.PurgeFlow, UnitsTypes.Flow, u18N.AT, other.m_inletControl.Setpoints.Operation.PurgeTime, UnitsTypes.InjTime);
                GasChromatograph.ListAccumulate(list, AuditTrailEntryType.CompareStringSetpoints(ConnectionX() + " " + u18N.PURGE_FLOW_SPLIT_VENT, p1.Value + p1.Unit, p2.Value + p2.Unit));
            }
            if (IsSplitlessMode() && !other.IsSplitlessMode())
            {
                list.Add(new AuditTrailEntryType(OperationEnum.Deleted, string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, ConnectionX() + " " + u18N.PURGE_FLOW_SPLIT_VENT)));
            }
            if (!IsSplitlessMode() && other.IsSplitlessMode())
            {
                ParameterType p = new ParameterType("PURGE_FLOW_SPLIT_VENT", other.m_inletControl.Setpoints.Operation.PurgeFlow, UnitsTypes.Flow, u18N.AT, other.m_inletControl.Setpoints.Operation.PurgeTime, UnitsTypes.InjTime);
                list.Add(new AuditTrailEntryType(OperationEnum.Added, string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, ConnectionX() + " " + u18N.PURGE_FLOW_SPLIT_VENT, p.Value + p.Unit)));
            }
            return list;
        }

#region CryogenicParams
        /// <summary>
        /// The cryo on/off line is always written. Use temperature, fault detection and timeout
        /// lines follow only while cryo is On.
        /// </summary>
        protected string ReportCryoParameters()
        {
            StringBuilder sb = new StringBuilder();
            // Passes -1 and no unit because this line carries only the on/off state.
            sb.AppendLine(GCComponent.FormatOnOffVal(u18N.CRYO, m_inletControl.Setpoints.Cryo.UseCryo, -1, null));
            if (m_inletControl.Setpoints.Cryo.UseCryo == OnOffState.On)
            {
                sb.AppendLine(GCComponent.Format_One_Param(u18N.CRYO_USE_TEMP, m_inletControl.Setpoints.Cryo.UseTemp, u18N.degC));
                sb.AppendLine(GCComponent.FormatOnOffVal(u18N.FAULT_DETECTION, m_inletControl.Setpoints.Cryo.FaultDetection, -1, null));
                sb.AppendLine(GCComponent.FormatOnOffValEx(u18N.TIMEOUT_DETECTION, m_inletControl.Setpoints.Cryo.TimeoutDetection, m_inletControl.Setpoints.Cryo.Timeout, UnitsTypes.InjTime, true));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Diffs cryo settings. The first comparison decides everything that follows.
        /// </summary>
        protected IEnumerable<AuditTrailEntryType> CompareCryoParameters(GCInlet other)
        {
            List<AuditTrailEntryType> list = new List<AuditTrailEntryType>();
            GasChromatograph.ListAccumulate(list, AuditTrailEntryType.CompareOnOffSetpoints(ConnectionX() + " " + u18N.CRYO, m_inletControl.Setpoints.Cryo.UseCryo, other.m_inletControl.Setpoints.Cryo.UseCryo));
            // A non-empty list means the cryo state changed. If the old side was not On, the new
            // side's three detail settings are logged as added; a change away from On logs only
            // the state change.
            if (list.Count > 0)
            {
                if (m_inletControl.Setpoints.Cryo.UseCryo != OnOffState.On)
                {
                    List<ParameterType> plist = new List<ParameterType>();
                    plist.Add(new ParameterType("CRYO_USE_TEMP", UnitsTypes.TemperatureC, other.m_inletControl.Setpoints.Cryo.UseTemp));
                    plist.Add(ParameterType.ParameterOnOff("FAULT_DETECTION", other.m_inletControl.Setpoints.Cryo.FaultDetection, -1, UnitsTypes.NoUnits));
                    plist.Add(ParameterType.ParameterOnOff("TIMEOUT_DETECTION", other.m_inletControl.Setpoints.Cryo.TimeoutDetection, other.m_inletControl.Setpoints.Cryo.Timeout, UnitsTypes.InjTime));
                    foreach (ParameterType p in plist)
                    {
                        list.Add(new AuditTrailEntryType(OperationEnum.Added, string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, ConnectionX() + " " + p.Name, p.Value + p.Unit)));
                    }
                }
            }
            else
            {
                // State unchanged: details are compared only while cryo is On. When both sides are
                // off, nothing is logged.
                if (m_inletControl.Setpoints.Cryo.UseCryo == OnOffState.On)
                {
                    GasChromatograph.ListAccumulate(list, AuditTrailEntryType.CompareDoubleSetpoints(ConnectionX() + " " + u18N.CRYO_USE_TEMP, m_inletControl.Setpoints.Cryo.UseTemp, other.m_inletControl.Setpoints.Cryo.UseTemp, UnitsTypes.TemperatureC));
                    GasChromatograph.ListAccumulate(list, AuditTrailEntryType.CompareOnOffSetpoints(ConnectionX() + " " + u18N.FAULT_DETECTION, m_inletControl.Setpoints.Cryo.FaultDetection, other.m_inletControl.Setpoints.Cryo.FaultDetection));
                    GasChromatograph.ListAccumulate(list, AuditTrailEntryType.CompareOnOffSetpoints(ConnectionX() + " " + u18N.TIMEOUT_DETECTION, m_inletControl.Setpoints.Cryo.TimeoutDetection, m_inletControl.Setpoints.Cryo.Timeout, other.m_inletControl.Setpoints.Cryo.TimeoutDetection, other.m_inletControl.Setpoints.Cryo.Timeout, UnitsTypes.InjTime));
                }
            }
            return list;
        }

        /// <summary>
        /// Parameter-list counterpart of ReportCryoParameters, with the same On gate for the detail
        /// entries.
        /// </summary>
        protected IEnumerable<ParameterType> ReportCryoParametersX()
        {
            List<ParameterType> list = new List<ParameterType>();
            list.Add(ParameterType.ParameterOnOff("CRYO", m_inletControl.Setpoints.Cryo.UseCryo, -1, UnitsTypes.NoUnits));
            if (m_inletControl.Setpoints.Cryo.UseCryo == OnOffState.On)
            {
                list.Add(new ParameterType("CRYO_USE_TEMP", UnitsTypes.TemperatureC, m_inletControl.Setpoints.Cryo.UseTemp));
                list.Add(ParameterType.ParameterOnOff("FAULT_DETECTION", m_inletControl.Setpoints.Cryo.FaultDetection, -1, UnitsTypes.NoUnits));
                list.Add(ParameterType.ParameterOnOff("TIMEOUT_DETECTION", m_inletControl.Setpoints.Cryo.TimeoutDetection, m_inletControl.Setpoints.Cryo.Timeout, UnitsTypes.InjTime));
            }
            return list;
        }
        #endregion Cryogenic Parameters

        /// <summary>
        /// Builds the audit trail of changes from this inlet (old) to other (new).
        /// </summary>
        public override IEnumerable<AuditTrailEntryType> GetAuditTrail(GCComponent other)
        {
            List<AuditTrailEntryType> list = new List<AuditTrailEntryType>();
            // A component that is not an inlet yields an empty list rather than an error.
            if (!(other is GCInlet))
            {
                return list;
            }
            GCInlet otherInlet = other as GCInlet;
            string first;
            if (m_id == 0)
            {
                first = u18N.FRONT_INLET;
            }
            else if (m_id == 1)
            {
                first = u18N.BACK_INLET;
            }
            else
            {
                // Positions beyond 1 are named with a 1-based number; for example, id 2 gives the
                // INLET text followed by " 3".
                first = u18N.INLET + " " + (m_id + 1);
            }
            // When the device types differ, no per-setpoint comparison is made. One entry records
            // the change, followed by everything the new inlet reports as added.
            if (m_type != otherInlet.m_type)
            {
                // ShortDesc pairs the name with the gas, so this single entry covers the type
                // change.
                GasChromatograph.ListAccumulate(list, AuditTrailEntryType.CompareStringSetpoints(first, ShortDesc(), otherInlet.ShortDesc()));
                list.AddRange(otherInlet.ReportAddedAuditTrail());
                return list;
            }
            // Same type: gas, mode and readiness are compared here, then the shared setpoints.
            // This method does not call the splitter or cryo comparisons.
            GasChromatograph.ListAccumulate(list, AuditTrailEntryType.CompareStringSetpoints(ConnectionX() + " " + u18N.GAS, GCLists.GasIds.Display(Gas(0)), GCLists.GasIds.Display(otherInlet.Gas(0))));
            GasChromatograph.ListAccumulate(list, AuditTrailEntryType.CompareStringSetpoints(ConnectionX() + " " + u18N.MODE, FormatInletMode(), otherInlet.FormatInletMode()));
            GasChromatograph.ListAccumulate(list, AuditTrailEntryType.CompareBoolSetpoints(ConnectionX() + " " + u18N.DETERMINES_READINESS, m_inletControl.DeterminesReadiness, otherInlet.m_inletControl.DeterminesReadiness));
            list.AddRange(ComparedCommonInletParams(other as GCInlet));
            return list;
        }

        /// <summary>
        /// Returns null when there is no method, so callers must expect a missing section.
        /// </summary>
        public override SectionType ReportParametersX()
        {
            if (m_inletControl == null)
            {
                return null;
            }
            SectionType section = new SectionType();
            // The section ID is 1-based; for example, id 0 gives INLET1.
            section.ID = "INLET" + Convert.ToString(m_id + 1);
            section.Name = Description(0);
            List<ParameterType> list = new List<ParameterType>();
            GasChromatograph.ListAccumulate(list, GCComponent.ReportDeterminesReadinessX(m_inletControl.DeterminesReadiness));
            // Purged_Packed, ZenPack and ProgrammableMultimode inlets get no MODE entry.
            if (m_type != DeviceTypeID.Purged_Packed && m_type != DeviceTypeID.ZenPack && m_type != DeviceTypeID.ProgrammableMultimode)
            {
                list.Add(new ParameterType("MODE", null, FormatInletMode()));
            }
            list.AddRange(InletCommonParamsX());
            section.Parameter = (list.ToArray());
            return section;
        }

        /// <summary>
        /// Text version of ReportParametersX. Without a method the result is empty, and an
        /// exception partway through keeps the lines written so far.
        /// </summary>
        public override string ReportParameters()
        {
            StringBuilder sb = new StringBuilder();
            if (m_inletControl != null)
            {
                try
                {
                    sb.AppendLine(Description(0));
                    GCComponent.ReportDeterminesReadiness(m_inletControl.DeterminesReadiness, ref sb);
                    if (m_type != DeviceTypeID.Purged_Packed && m_type != DeviceTypeID.ZenPack && m_type != DeviceTypeID.ProgrammableMultimode)
                    {
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.MODE, FormatInletMode(), null));
                    }
                    sb.Append(InletCommonParams());
                }
                catch
                {
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns an empty string unless the fixed configuration exists and is configured for this
        /// GC.
        /// </summary>
        public override string GCConfigurationParameters()
        {
            StringBuilder sb = new StringBuilder();
            // Names follow the same front, back or 1-based numbering as GetAuditTrail.
            if ((m_fixedConfig != null) && m_fixedConfig.ConfiguredForGC)
            {
                string name = null;
                if (m_id == 0)
                {
                    name = u18N.FRONT_INLET;
                }
                else if (m_id == 1)
                {
                    name = u18N.BACK_INLET;
                }
                else
                {
                    name = u18N.INLET + " " + (m_id + 1).ToString();
                }
                sb.AppendLine(name);
                sb.AppendLine(GCComponent.Format_One_Param(u18N.TYPE, GCLists.DeviceTypeIds.Display(TypeId), null));
                name = u18N.CR_Present;
                // The cryo line reports hardware presence from the fixed configuration, not the
                // method's cryo setpoints.
                if (!m_fixedConfig.CryoPresent)
                {
                    name = u18N.CR_NotPresent;
                }
                sb.AppendLine(GCComponent.Format_One_Param(u18N.CRYO, name, null));
                // Liner information appears only for the listed types and only after a liner has
                // been applied. ColdOnColumn, Volatiles_HTS and unlisted types never show one.
                switch (m_type)
                {
                    case DeviceTypeID.Split:
                    case DeviceTypeID.Split10to1:
                    case DeviceTypeID.Splitless:
                    case DeviceTypeID.ProgramTempVap:
                    case DeviceTypeID.Purged_Packed:
                    case DeviceTypeID.ZenPack:
                    case DeviceTypeID.ZenSplit:
                    case DeviceTypeID.ProgramTempVap2:
                        if (Liner != null)
                        {
                            sb.AppendLine(ReportLinerInfo().ToFormattedString());
                        }
                        break;
                    case DeviceTypeID.ColdOnColumn:
                    case DeviceTypeID.Volatiles_HTS:
                    default:
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns null rather than an empty section when the inlet is not configured. IDs are
        /// FRONT_INLET, BACK_INLET, or INLET_n with n counted from 1.
        /// </summary>
        public override SectionType GCConfigurationParametersX()
        {
            SectionType section = null;
            if ((m_fixedConfig != null) && m_fixedConfig.ConfiguredForGC)
            {
                section = new SectionType();
                if (m_id == 0)
                {
                    section.ID = "FRONT_INLET";
                    section.Name = u18N.FRONT_INLET;
                }
                else if (m_id == 1)
                {
                    section.ID = "BACK_INLET";
                    section.Name = u18N.BACK_INLET;
                }
                else
                {
                    // For example, id 2 gives ID INLET_3.
                    section.ID = "INLET_" + (m_id + 1).ToString();
                    section.Name = u18N.INLET + " " + (m_id + 1).ToString();
                }
                List<ParameterType> plist = new List<ParameterType>();
                plist.Add(new ParameterType("TYPE", GCLists.DeviceTypeIds.Display(TypeId)));
                string cryo = u18N.CR_Present;
                if (!m_fixedConfig.CryoPresent)
                {
                    cryo = u18N.CR_NotPresent;
                }
                plist.Add(new ParameterType("CRYO", cryo));
                switch (m_type)
                {
                    case DeviceTypeID.Split:
                    case DeviceTypeID.Split10to1:
                    case DeviceTypeID.Splitless:
                    case DeviceTypeID.ProgramTempVap:
                    case DeviceTypeID.Purged_Packed:
                    case DeviceTypeID.ZenPack:
                    case DeviceTypeID.ZenSplit:
                    case DeviceTypeID.ProgramTempVap2:
                        if (Liner != null)
                        {
                            plist.Add(ReportLinerInfo());
                        }
                        break;
                    case DeviceTypeID.ColdOnColumn:
                    case DeviceTypeID.Volatiles_HTS:
                    default:
                        break;
                }
                section.Parameter = (plist.ToArray());
            }
            return section;
        }

        //
        //  Access to base class members
        //
        public override int NumberOfChannels
        {
            // An inlet is a single pneumatic channel, index 0.
            get
            {
                return 1;
            }
        }
        /// <summary>
        /// Returns None when there is no variable configuration.
        /// </summary>
        public override GasID Gas(int channel)
        {
            if (m_gcInletInfo != null)
            {
                return m_gcInletInfo.Gas;
            }
            return GasID.None;
        }
        /// <summary>
        /// Does nothing when there is no variable configuration.
        /// </summary>
        public override void SetGas(GasID id, int channel)
        {
            if (m_gcInletInfo != null)
            {
                m_gcInletInfo.Gas = id;
            }
        }
        /// <summary>
        /// Returns the ramp that describes this inlet's pneumatic control and writes the matching
        /// column flow mode into mode.
        /// </summary>
        public override RampControl GetRamp(int channel, ref ColumnFlowModeEnum mode)
        {
            RampControl result = null;
            // The control mode depends on DoesFlowControl and the ControlMode setpoint.
            ColumnFlowModeEnum controlMode = GetControlMode(channel);

            // On the flow path, mode is overwritten without being read.
            if (Utility.IsFlowControl(GetControlMode(channel)))
            {
                mode = controlMode;
                // If assigned to a column then the flow comes from that column method.
                int col_id = GetConnectedColumn(ConnectionId(channel));
                if (col_id >= 0)
                {
                    // With a connected column, the column method's flow ramp itself is returned
                    // and its State is left alone, because this early return skips the State
                    // assignment at the end.
                    return theGC.GCColumns.ColumnMethod[col_id].Setpoints.Flow;
                }
                result = new RampControl
                {
                    InitialValue = m_inletControl.Setpoints.TotalFlow,
                };
                // Without a column, a new ramp holding the total-flow setpoint is returned as
                // constant flow.
                mode = ColumnFlowModeEnum.CFM_ConstantFlow;
            }
            else
            {
                // Pressure control: the method's pressure ramp is returned, or an empty ramp if
                // there is none.
                result = m_inletControl.Setpoints.Pressure;
                if (result == null)
                {
                    result = new RampControl();
                }
                // A caller mode of NotDefined or any flow mode becomes constant pressure; a caller
                // mode that is already a pressure mode is kept.
                if ((mode == ColumnFlowModeEnum.NotDefined) || Utility.IsFlowControl(mode))
                {
                    mode = ColumnFlowModeEnum.CFM_ConstantPressure;
                }
                // Any ramp steps force programmed pressure, whatever mode was passed in.
                if (!Utility.IsNullOrEmpty(result.Ramp))
                {
                    mode = ColumnFlowModeEnum.CFM_ProgrammedPressure;
                }
            }
            // Both paths that reach here stamp the ramp with TotalFlowState.
            result.State = m_inletControl.Setpoints.TotalFlowState;
            return result;
        }
        /// <summary>
        /// Stores ramp as the inlet's pressure setpoint.
        /// </summary>
        public override sealed void SetRamp(RampControl ramp, int channel, ColumnFlowModeEnum mode)
        {
            // set our mode based on what units we're configured for, ignore the mode specified in the call
            SetControlMode(channel, mode);
            // A ramp left at the default state takes the inlet's current state first. A null ramp
            // is stored as null, which GetRamp and SetState both tolerate.
            if ((ramp != null) && ramp.State == default(OnOffState))
            {
                ramp.State = GetState(channel);
            }
            // The mode argument only chooses AP_Flow or AP_Pressure through SetControlMode above;
            // it is not stored with the ramp.
            m_inletControl.Setpoints.Pressure = ramp;
        }
        /// <summary>
        /// Sets the inlet's on/off state.
        /// </summary>
        public override void SetState(int channel, OnOffState state)
        {
            // The enum's default value counts as "no change" and is ignored.
            if (state == default(OnOffState))
            {
                return;
            }
            // TotalFlowState is set first, then the pressure ramp's state if a ramp exists, so the
            // two stay in step.
            m_inletControl.Setpoints.TotalFlowState = state;
            if (m_inletControl.Setpoints.Pressure == null)
            {
                return;
            }
            m_inletControl.Setpoints.Pressure.State = state;
        }
        public override OnOffState GetState(int channel)
        {
            return m_inletControl.Setpoints.TotalFlowState;
        }
        /// <summary>
        /// Any flow mode maps to AP_Flow and everything else to AP_Pressure, so the distinction
        /// between constant and programmed is not kept here.
        /// </summary>
        public override void SetControlMode(int channel, ColumnFlowModeEnum mode)
        {
            m_inletControl.Setpoints.ControlMode = Utility.IsFlowControl(mode) ? PneumaticControlMode.AP_Flow : PneumaticControlMode.AP_Pressure;
        }
        /// <summary>
        /// Returns constant flow only when the channel can do flow control and the method is in
        /// AP_Flow; programmed modes are never returned.
        /// </summary>
        public override ColumnFlowModeEnum GetControlMode(int channel)
        {
            if (!DoesFlowControl(channel))
            {
                return ColumnFlowModeEnum.CFM_ConstantPressure;
            }
            if (m_inletControl.Setpoints.ControlMode != PneumaticControlMode.AP_Flow)
            {
                return ColumnFlowModeEnum.CFM_ConstantPressure;
            }
            return ColumnFlowModeEnum.CFM_ConstantFlow;
        }

        //
        //  Description of Inlet ( <e.g.> Front Split/Split_less Helium )
        //
        public override string Description(int channel)
        {
            // The prefix marks the position: FRONT, BACK, or "#n" with n counted from 1.
            string prefix;
            switch (m_id)
            {
                case 0:
                    prefix = u18N.FRONT;
                    break;
                case 1:
                    prefix = u18N.BACK;
                    break;
                default:
                    prefix = "#" + (m_id + 1).ToString();
                    break;
            }

            // Better Inlet Description Without Front/Back Prefix
            string name = Name;
            if (string.IsNullOrEmpty(name))
            {
                name = GCLists.DeviceTypeIds.Display(m_type);
            }
            // When InstallableLimit is 1, only ShortDesc is returned. Otherwise id 2, for example,
            // gives "#3 " followed by the name and gas.
            if (InstallableLimit == 1)
            {
                return string.Format("{0}", ShortDesc());
            }
            return string.Format("{0} {1}", prefix, ShortDesc());
        }

        // Better Description (0008410)
        protected string ConnectionX()
        {
            // Label prefix for audit-trail entries. Positions beyond 1 use "#"; for example, id 2
            // gives the INLET text plus " #3".
            switch (m_id)
            {
                case 0:
                    return u18N.FRONT_INLET;
                case 1:
                    return u18N.BACK_INLET;
                default:
                    return u18N.INLET + " #" + (m_id + 1);
            }
        }
        /// <summary>
        /// Name, or the type's display text if Name is empty, followed by the display text of
        /// channel 0's gas.
        /// </summary>
        private string ShortDesc()
        {
            string name = Name;
            if (string.IsNullOrEmpty(name))
            {
                name = GCLists.DeviceTypeIds.Display(m_type);
            }
            return string.Format("{0} {1}", name, GCLists.GasIds.Display(Gas(0)));
        }
        /// <summary>
        /// Returns Name for any channel, so it reflects a label set by ApplyLabels.
        /// </summary>
        public override string ChannelName(int channel)
        {
            return Name;
        }

        // Is the GCInlet one of those having choice of connecting to column ?
        //  else connects to base or detector associated with the column
        public override PneumaticConnectionEnum ConnectionId(int channel)
        {
            // Only positions 0 and 1 map to a pneumatic connection; every other position returns
            // Invalid.
            switch ( m_id )
            {
                case 0:
                    return PneumaticConnectionEnum.FP_Inlet;
                case 1:
                    return PneumaticConnectionEnum.BP_Inlet;
                default:
                    return PneumaticConnectionEnum.Invalid;
            }
        }
        /// <summary>
        /// Maps a position to its inlet pressure signal module; anything but 0 or 1 gives Invalid.
        /// </summary>
        public static SignalSourceModuleID InletSignalModuleId(int position)
        {
            switch (position)
            {
                case 0:
                    return SignalSourceModuleID.InletPressureFront;
                case 1:
                    return SignalSourceModuleID.InletPressureBack;
                default:
                    break;
            }
            return SignalSourceModuleID.Invalid;
        }

        /// <summary>
        /// Builds the signal-source tree for this inlet's module id.
        /// </summary>
        public override GTreeNode<SignalSourceInfo> CreateSignalTree()
        {
            SignalSourceModuleID signalModuleId = InletSignalModuleId(Id);
            List<GTreeNode<SignalSourceInfo>> branches = new List<GTreeNode<SignalSourceInfo>>(7);
            // Four branches are added under the same module id: pressure control (1), flow control
            // (2), a second pressure control labelled "#2" (3), and the auxiliary heater zone (0).
            branches.Add(GasChromatograph.CreatePneumaticsTree(GCLists.SignalSubSystemIds.Display(SignalSourceSubSystemID.PressureControl), signalModuleId, SignalSourceSubSystemID.PressureControl, 1));
            branches.Add(GasChromatograph.CreatePneumaticsTree(GCLists.SignalSubSystemIds.Display(SignalSourceSubSystemID.FlowControl), signalModuleId, SignalSourceSubSystemID.FlowControl, 2));
            branches.Add(GasChromatograph.CreatePneumaticsTree("#2 " + GCLists.SignalSubSystemIds.Display(SignalSourceSubSystemID.PressureControl), signalModuleId, SignalSourceSubSystemID.PressureControl, 3));
            branches.Add(GasChromatograph.CreateZoneHeaterTree(GCLists.SignalSubSystemIds.Display(SignalSourceSubSystemID.AuxillaryTemperatureControl), signalModuleId, 0));
            // The node text uses the generic inlet label when InstallableLimit is 1, and the
            // module's display name otherwise, each followed by the device type.
            string text = (InstallableLimit == 1 ?
                string.Format("{0} ({1})", u18N.INLET, GCLists.DeviceTypeIds.Display(TypeId))
                : string.Format("{0} ({1})", GCLists.SignalModuleIds.Display(signalModuleId), GCLists.DeviceTypeIds.Display(TypeId)));
            return new GTreeNode<SignalSourceInfo> { Text = text, Branches = branches };
        }

        /// <summary>
        /// Only pfv.Pin is used, becoming the initial pressure; the flows in pfv are ignored here.
        /// Method and its pressure ramp must not be null.
        /// </summary>
        public override void UpdatePneumatics(Pneumatics pfv, int channel)
        {
            //  Be careful, override cares about which channel!!
            //  Channel: currently only applies to two saver, which is non-sensical for inlets.

            Method.Setpoints.Pressure.InitialValue = pfv.Pin;
            return;
        }
        
        /// <summary>
        /// Forwards to the channel-based overload with channel 0.
        /// </summary>
        public virtual void UpdateColumnFlow(double pressure)
        {
            UpdateColumnFlow(0, pressure);
        }

        /// <summary>
        /// Recomputes dependent flows after the setpoint named by ChangedParam changes. In most
        /// branches, total flow is column flow plus split or purge flow, plus septum purge flow
        /// when that is On.
        /// </summary>
        public void UpdateFlowValues(FlowCalcChange ChangedParam, Pneumatics pfv, double dSplitFlow = 0)
        {
            // An invalid pneumatics result leaves every setpoint unchanged.
            if (!pfv.Valid)
            {
                return;
            }
            // pfv.Flow serves as the column flow that the split ratio multiplies.
            double dNormalFlow = pfv.Flow;

            switch (ChangedParam)
            {
                default:
                    return;
                // Example: column flow 1.2 and split ratio 50 give split flow 60; with septum
                // purge On at 3 the total is 64.2, otherwise 61.2.
                case FlowCalcChange.FCCSplitRatio:
                    // col_id is declared in this case but is scoped to the whole switch block;
                    // every later case assigns it before use. -1 means no connected column, and
                    // total flow is then left alone.
                    int col_id = GetConnectedColumn(ConnectionId(0));
                    if (col_id != -1)
                    {
                        dSplitFlow = dNormalFlow * Method.Setpoints.Operation.SplitRatio;
                        if (Method.Setpoints.SeptumPurgeState == OnOffState.On)
                        {
                            Method.Setpoints.TotalFlow = dNormalFlow + dSplitFlow + Method.Setpoints.SeptumPurgeFlow;
                        }
                        else
                        {
                            Method.Setpoints.TotalFlow = dNormalFlow + dSplitFlow;
                        }
                    }
                    break;
                // The caller passes the new split flow in dSplitFlow. With column flow 1.2 and
                // split flow 60, the ratio becomes 50.
                case FlowCalcChange.FCCSplitFlow:
                    // A zero column flow leaves the ratio unchanged, but total flow is still
                    // recomputed when a column is connected.
                    if (dNormalFlow != 0)
                    {
                        Method.Setpoints.Operation.SplitRatio = dSplitFlow / dNormalFlow;
                    }
                    col_id = GetConnectedColumn(ConnectionId(0));
                    if (col_id != -1)
                    {
                        if (Method.Setpoints.SeptumPurgeState == OnOffState.On)
                        {
                            Method.Setpoints.TotalFlow = dNormalFlow + dSplitFlow + Method.Setpoints.SeptumPurgeFlow;
                        }
                        else
                        {
                            Method.Setpoints.TotalFlow = dNormalFlow + dSplitFlow;
                        }
                    }
                    break;
                // This branch ignores the operation mode and the column connection. For example,
                // column 1.2 + purge 50 + septum purge 3 gives a total of 54.2.
                case FlowCalcChange.FCCPurgeFlow:
                    if (Method.Setpoints.SeptumPurgeState == OnOffState.On)
                    {
                        Method.Setpoints.TotalFlow = dNormalFlow + Method.Setpoints.Operation.PurgeFlow + Method.Setpoints.SeptumPurgeFlow;
                    }
                    else
                    {
                        Method.Setpoints.TotalFlow = dNormalFlow + Method.Setpoints.Operation.PurgeFlow;
                    }
                    break;
                // Septum purge edits rebuild total flow from the current split ratio or purge
                // flow, depending on the mode; other modes leave total flow as it is.
                case FlowCalcChange.FCCSeptumPurgeFlow:
                case FlowCalcChange.FCCSeptumPurgeState:
                    if (Method.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.Split || Method.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.PulsedSplit)
                    {
                        col_id = GetConnectedColumn(ConnectionId(0));
                        if (col_id != -1)
                        {
                            if (Method.Setpoints.SeptumPurgeState == OnOffState.On)
                            {
                                Method.Setpoints.TotalFlow = dNormalFlow + dNormalFlow * Method.Setpoints.Operation.SplitRatio + Method.Setpoints.SeptumPurgeFlow;
                            }
                            else
                            {
                                Method.Setpoints.TotalFlow = dNormalFlow + dNormalFlow * Method.Setpoints.Operation.SplitRatio;
                            }
                        }
                    }
                    else if (Method.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.Splitless || Method.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.PulsedSplitless || Method.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.VolatilesInletPurgedSplitless)
                    {
                        if (Method.Setpoints.SeptumPurgeState == OnOffState.On)
                        {
                            Method.Setpoints.TotalFlow = dNormalFlow + Method.Setpoints.Operation.PurgeFlow + Method.Setpoints.SeptumPurgeFlow;
                        }
                        else
                        {
                            Method.Setpoints.TotalFlow = dNormalFlow + Method.Setpoints.Operation.PurgeFlow;
                        }
                    }
                    break;
                // Total-flow edits work backwards. In split modes the ratio is recovered; for
                // example, total 64.2, septum purge 3 and column 1.2 give split flow 60 and ratio
                // 50.
                case FlowCalcChange.FCCTotalFlow:
                    if (Method.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.Split || Method.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.PulsedSplit)
                    {
                        col_id = GetConnectedColumn(ConnectionId(0));
                        if (col_id != -1)
                        {
                            if (Method.Setpoints.SeptumPurgeState == OnOffState.On)
                            {
                                dSplitFlow = Method.Setpoints.TotalFlow - dNormalFlow - Method.Setpoints.SeptumPurgeFlow;
                            }
                            else
                            {
                                dSplitFlow = Method.Setpoints.TotalFlow - dNormalFlow;
                            }
                            if (dNormalFlow != 0)
                            {
                                Method.Setpoints.Operation.SplitRatio = dSplitFlow / dNormalFlow;
                            }
                        }
                    }
                    else if (Method.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.Splitless || Method.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.PulsedSplitless || Method.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.VolatilesInletPurgedSplitless)
                    {
                        // In splitless modes the remainder becomes purge flow; for example, 64.2 −
                        // 3 − 1.2 = 60.
                        if (Method.Setpoints.SeptumPurgeState == OnOffState.On)
                        {
                            Method.Setpoints.Operation.PurgeFlow = Method.Setpoints.TotalFlow - Method.Setpoints.SeptumPurgeFlow - dNormalFlow;
                        }
                        else
                        {
                            Method.Setpoints.Operation.PurgeFlow = Method.Setpoints.TotalFlow - dNormalFlow;
                        }
                    }
                    break;
                // ProgrammableMultimode takes the column flow as the whole total and stops. Other
                // types rebuild total flow from the unchanged ratio or purge flow.
                case FlowCalcChange.FCCPressure:
                    if (m_type == DeviceTypeID.ProgrammableMultimode)
                    {
                        Method.Setpoints.TotalFlow = dNormalFlow;
                        return;
                    }
                    if (Method.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.Split || Method.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.PulsedSplit)
                    {
                        col_id = GetConnectedColumn(ConnectionId(0));
                        if (col_id != -1)
                        {
                            dSplitFlow = Method.Setpoints.Operation.SplitRatio * dNormalFlow;
                            if (Method.Setpoints.SeptumPurgeState == OnOffState.On)
                            {
                                Method.Setpoints.TotalFlow = Method.Setpoints.SeptumPurgeFlow + dSplitFlow + dNormalFlow;
                            }
                            else
                            {
                                Method.Setpoints.TotalFlow = dSplitFlow + dNormalFlow;
                            }
                        }
                    }
                    else if (Method.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.Splitless || Method.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.PulsedSplitless || Method.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.VolatilesInletPurgedSplitless)
                    {
                        if (Method.Setpoints.SeptumPurgeState == OnOffState.On)
                        {
                            Method.Setpoints.TotalFlow = Method.Setpoints.Operation.PurgeFlow + Method.Setpoints.SeptumPurgeFlow + dNormalFlow;
                        }
                        else
                        {
                            Method.Setpoints.TotalFlow = Method.Setpoints.Operation.PurgeFlow + dNormalFlow;
                        }
                    }
                    break;
            }
            return;
        }

        /// <summary>
        /// idItems[1] selects the position: "fr" matches only Id 0, "bk" only Id 1, and anything
        /// else rejects the request. idItems[0] is not examined.
        /// </summary>
        private bool IsValidRequest(string[] idItems)
        {
            switch (idItems[1])
            {
                case "fr":
                    return Id == 0;
                case "bk":
                    return Id == 1;
            }
            return false;
        }
        /// <summary>
        /// double.MinValue is the "no answer" result. It covers a wrong position, an unknown item
        /// or sub-item, no connected column, and absent setpoints or a too-short idItems array
        /// (both exceptions are swallowed).
        /// </summary>
        public override double GetDriverItem(string[] idItems)
        {
            try
            {
                // For example, {x, "bk", "p", "state"} on the back inlet returns 1 when the state
                // is On and 0 otherwise.
                if (!IsValidRequest(idItems))
                {
                    return double.MinValue;
                }
                int column;
                switch (idItems[2])
                { 
                    case "column":
                        // Column ids are 0-based internally and reported 1-based; -1 (no column)
                        // falls through to double.MinValue.
                        column = GetConnectedColumn(ConnectionId(0));
                        if (column >= 0)
                        {
                            return (1 + column);
                        }
                        break;
                    case "splitratio":
                        return (m_inletControl.Setpoints.Operation.SplitRatio);
                    case "t":
                        switch (idItems[3])
                        {
                            case "setpoint":
                                return (m_inletControl.Setpoints.Temperature.InitialValue);
                            case "state":
                                return (m_inletControl.Setpoints.Temperature.State == OnOffState.On ? 1 : 0);
                        }
                        break;
                    case "p":
                        switch (idItems[3])
                        {
                            case "setpoint":
                                return (GetPressure(0));
                            case "state":
                                return (GetState(0) == OnOffState.On ? 1 : 0);
                        }
                        break;
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (IndexOutOfRangeException)
            { }
            return double.MinValue;
        }
        /// <summary>
        /// Returns the same text it puts in itemValue.
        /// </summary>
        public override string GetDriverItem(string[] idItems, out string itemValue)
        {
            itemValue = string.Empty;
            try
            {
                // No IsValidRequest check is made here, so any position answers. "gas" and "mode"
                // return enum names; unknown items, absent setpoints or a short array leave the
                // empty string.
                switch (idItems[2])
                {
                    case "gas":
                        itemValue = Gas(0).ToString();
                        break;
                    case "mode":
                        itemValue = m_inletControl.Setpoints.Operation.Mode.ToString();
                        break;
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (IndexOutOfRangeException)
            { }
            return itemValue;
        }
        /// <summary>
        /// Writes a heater or pressure setpoint from a string-keyed request.
        /// </summary>
        public override void SetDriverItem(string[] idItems, double value)
        {
            try
            {
                if (!IsValidRequest(idItems))
                {
                    return;
                }
                // A three-element request is ignored, because every writable item needs a sub-item
                // in idItems[3].
                if (idItems.Length == 3)
                {
                    return;
                }
                switch (idItems[2])
                {
                    case "t":
                        switch (idItems[3])
                        {
                            case "state":
                                // Any non-zero value means On; only exactly 0.0 means Off.
                                m_inletControl.Setpoints.Temperature.State = (value == 0.0) ? OnOffState.Off : OnOffState.On;
                                break;
                            case "setpoint":
                                m_inletControl.Setpoints.Temperature.InitialValue = value;
                                break;
                        }
                        break;
                    case "p":
                        switch (idItems[3])
                        {
                            case "state":
                                // Goes through SetState, so the pressure ramp state and
                                // TotalFlowState change together.
                                SetState(0, (value == 0.0) ? OnOffState.Off : OnOffState.On);
                                break;
                            case "setpoint":
                                // A pressure write goes through UpdatePneumatics with the connected
                                // column's pneumatics at that pressure (invalid, Pin only, with no
                                // capillary column), so the inlet's flows follow. UpdateColumnFlow
                                // then propagates the same value to the column flow.
                                Pneumatics pfv = m_theGC.GCColumns.GetPneumatics(GetConnectedColumn(ConnectionId(0)), 0.0, value, 'P');
                                pfv.Pin = value;
                                UpdatePneumatics(pfv, 0);
                                UpdateColumnFlow(0, value);
                                break;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (IndexOutOfRangeException)
            { }
        }
        /// <summary>
        /// Returns the summed error count over both positions and appends a block to report for
        /// each position that has errors.
        /// </summary>
        public static int CheckConsistency(
            GC_ConfigurationFixed methConfigF,
            VariableConfiguration methConfigV,
            GC_ConfigurationFixed gcConfigF,
            VariableConfiguration gcConfigV,
            StringBuilder report)
        {
            int errorCount = 0;
            // Bit test on the static IgnoreConfigDiffs flags.
            bool ignoreGases = (GasChromatograph.IgnoreConfigDiffs & GasChromatograph.EUseMethod.Gases) != 0;
            for (int i = 0; i <= 1; i++) // 0=Front, 1=Back
            {
                StringBuilder message = new StringBuilder();
                int channelErrorCount = 0;
                // Reads indexes 0 and 1 of all four inlet arrays without checks, so each array
                // needs at least two entries.
                if (methConfigF.Inlet[i].ConfiguredForGC != gcConfigF.Inlet[i].ConfiguredForGC)
                {
                    tsGC.TraceEvent(TraceEventType.Information, 1, "...CheckInletConsistency, Inlet ConfiguredForGC not consistent");
                    string methodPresence = methConfigF.Inlet[i].ConfiguredForGC ? u18N.YES : u18N.NO;
                    string gcPresence = gcConfigF.Inlet[i].ConfiguredForGC ? u18N.YES : u18N.NO;
                    message.AppendLine(string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, u18N.PRESENT, methodPresence, gcPresence, null));
                    channelErrorCount += GasChromatograph.CantChange;
                }
                // Type, gas and cryo checks run only when the method configures this inlet. Type,
                // presence and cryo-presence mismatches each add CantChange; cryo type adds 1.
                if (methConfigF.Inlet[i].ConfiguredForGC)
                {
                    if (AreInletTypesDifferent(methConfigF.Inlet[i].TypeID, gcConfigF.Inlet[i].TypeID))
                    {
                        tsGC.TraceEvent(TraceEventType.Information, 1, "...CheckInletConsistency, Inlet TypeID not consistent");
                        message.AppendLine(string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, u18N.TYPE
                            , GCLists.DeviceTypeIds.Display(methConfigF.Inlet[i].TypeID)
                            , GCLists.DeviceTypeIds.Display(gcConfigF.Inlet[i].TypeID), null));
                        channelErrorCount += GasChromatograph.CantChange;
                    }
                    if (methConfigV.Inlet[i].Gas != gcConfigV.Inlet[i].Gas)
                    {
                        tsGC.TraceEvent(TraceEventType.Information, 1, "...CheckInletConsistency, Inlet Gas Type not consistent");
                        message.AppendLine(string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, u18N.GAS + " " + u18N.TYPE
                            , GCLists.GasIds.Display(methConfigV.Inlet[i].Gas)
                            , GCLists.GasIds.Display(gcConfigV.Inlet[i].Gas), null));
                        // A gas mismatch still adds its message line but counts as an error only
                        // when gas differences are not ignored.
                        if (!ignoreGases)
                        {
                            channelErrorCount++;
                        }
                    }
                    if (methConfigV.Inlet[i].CryoType != gcConfigV.Inlet[i].CryoType)
                    {
                        tsGC.TraceEvent(TraceEventType.Information, 1, "...CheckInletConsistency, Inlet Cryo Type not consistent");
                        message.AppendLine(string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, u18N.CR_CryoType,
                            GCLists.CryoTypeIds.Display(methConfigV.Inlet[i].CryoType),
                            GCLists.CryoTypeIds.Display(gcConfigV.Inlet[i].CryoType), null));
                        channelErrorCount++;
                    }
                    if (methConfigF.Inlet[i].CryoPresent != gcConfigF.Inlet[i].CryoPresent)
                    {
                        tsGC.TraceEvent(TraceEventType.Information, 1, "...CheckInletConsistency, Inlet CryoPresent not consistent");
                        message.AppendLine(string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS,
                            u18N.CRYO + " " + u18N.CR_Present,
                            methConfigF.Inlet[i].CryoPresent ? u18N.YES : u18N.NO,
                            gcConfigF.Inlet[i].CryoPresent ? u18N.YES : u18N.NO, null));
                        channelErrorCount += GasChromatograph.CantChange;
                    }
                }
                // A position's lines reach the report only with a non-zero count, so an ignored
                // gas mismatch on its own is not reported.
                if (channelErrorCount > 0)
                {
                    // The heading uses the 1-based position; for example, the INLET text plus " 2"
                    // for the back inlet.
                    message.Insert(0, u18N.INLET + " " + (i + 1).ToString() + Environment.NewLine);
                    report.AppendLine(message.ToString());
                }
                errorCount += channelErrorCount;
            }
            return errorCount;
        }

        /// <summary>
        /// Compares two inlet types for consistency checks.
        /// </summary>
        private static bool AreInletTypesDifferent(DeviceTypeID typeA, DeviceTypeID typeB)
        {
            // Split and Split10to1 count as the same type in either order. Any other pair differs
            // only when the ids differ, so Split against Splitless is a mismatch.
            if (   (typeA == DeviceTypeID.Split || typeA == DeviceTypeID.Split10to1)
                && (typeB == DeviceTypeID.Split || typeB == DeviceTypeID.Split10to1))
            {
                return false;
            }
            if (typeA != typeB)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The base results are overwritten here.
        /// </summary>
        public override void GetActuals(int channel, StatusEx status, out double p, out double f)
        {
            base.GetActuals(channel, status, out p, out f);
            int index = Id;
            // Reads the status entry at this inlet's Id, so the status must hold an entry for that
            // index. Flow is FlowActual minus SP_Actual.
            p = status.status.Inlet[index].EPC.PressureActual;
            f = status.status.Inlet[index].EPC.FlowActual - status.status.Inlet[index].EPC.SP_Actual;
        }

        /// <summary>
        /// Only Split, Split10to1, Splitless and ZenSplit count. A null inlet throws inside the try
        /// block, is traced, and the method returns false.
        /// </summary>
        public static bool IsInletAnySSL(GCInlet inlet)
        {
            bool anySSL = false;
            try
            {
                switch (inlet.TypeId)
                {
                    case DeviceTypeID.Split:
                    case DeviceTypeID.Split10to1:
                    case DeviceTypeID.Splitless:
                    case DeviceTypeID.ZenSplit:
    
                        anySSL = true;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                tsGC.TraceEvent(TraceEventType.Information, 1, string.Format("IsInletAnySSL: Exception {0})", ex.Message));
            }
            return anySSL;
        }
    }
}
