/*
 * Models one detector position of the gas chromatograph: its fixed and variable instrument
 * configuration plus the setpoints of the active method. MakeGCDetector picks a subclass from the
 * first signal's device type. Data comes in through ImportFromContract and goes back out through
 * ExportToContract. Most reporting, audit-trail, signal-tree and driver members read m_method, so
 * a method has to be imported, or assigned through Method, before they are used. The static
 * CheckConsistency compares a method's stored configuration with the instrument's configuration,
 * slot by slot, and returns a weighted count of differences.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace Agilent.Analytical.GC7890.GCModel
{
    using WS7890.Client;
    using UIShared;
    using AuditTrail;
    using Reporting;

    /// <summary>
    /// Base detector model and fallback for unrecognised device types. Virtual members such as
    /// getType, the Has* flags, MoreDetectorParams and CompareMoreDetectorParams let subclasses
    /// change type detection, available flows and the extra setpoint lines.
    /// </summary>
    public class GCDetector : GCComponent
    {
        /// <summary>
        /// Holds signals, heaters and EPC for this position. HasHeater and HasEPC, the
        /// configuration reports and the signal list builders all read it. ImportFromContract
        /// replaces it with the contract entry at m_id, and ExportToContract writes it back to that
        /// index.
        /// </summary>
        protected GC_ConfigurationFixedDetector m_fixedConfig;      // pertains to GC
        /// <summary>
        /// Holds the makeup, fuel and utility gas types. ToString and GetAuditTrail display the
        /// makeup gas from here.
        /// </summary>
        protected VariableConfigurationDetector m_variableConfig;   // pertains to GC
        /// <summary>
        /// Stays null until ImportFromContract or the Method setter supplies it. ReportParameters,
        /// ReportParametersX and the driver accessors tolerate null. The audit comparisons and the
        /// MoreDetectorParams family dereference it directly.
        /// </summary>
        protected DetectorMethod m_method;                          // pertains to Active Method
        /// <summary>
        /// The four labels start from constructor defaults. ApplyLabels replaces each one only when
        /// a non-empty channel-partner string exists for it.
        /// </summary>
        protected string m_labelSignal1 = null;
        protected string m_labelSignal2 = null;
        protected string m_labelGas1 = null;
        protected string m_labelGas2 = null;

        /// <summary>
        /// Leaves every field at its default, so the configurations are null. In that state
        /// HasHeater and HasEPC return false because they catch the null dereference.
        /// </summary>
        protected GCDetector()
        {
        }
        /// <summary>
        /// The base gets an empty name, and Name is set after the device type is known. Both signal
        /// labels default to the device type's display text. The gas labels default to the fuel and
        /// utility flow texts.
        /// </summary>
        public GCDetector(int id, GC_ConfigurationFixedDetector fixedConfig, VariableConfigurationDetector variableConfig)
            : base(id, string.Empty)
        {
            m_fixedConfig = fixedConfig;
            m_variableConfig = variableConfig;
            // getType is virtual. A subclass override therefore runs here, before that subclass's
            // own constructor body.
            m_type = getType();
            Name = GCLists.DeviceTypeIds.Display(m_type);
            LabelSignal1 = GCLists.DeviceTypeIds.Display(m_type);
            LabelSignal2 = GCLists.DeviceTypeIds.Display(m_type);
            LabelGas1 = u18N.FUEL_FLOW;
            LabelGas2 = u18N.UTILITY_FLOW;
        }

        /// <summary>
        /// Takes the type from signal 0 alone. It throws if m_fixedConfig or its Signal array is
        /// null or empty.
        /// </summary>
        protected virtual DeviceTypeID getType()
        {
            return m_fixedConfig.Signal[0].TypeID;
        }
        public virtual bool IsCPDet
        {
            get { return false; }
        }
        /// <summary>
        /// Several device types share one metadata entry. FID and NSD use the FID entry, and FPD,
        /// PFPD and SCD use the FPD entry. For example, Metadata(DeviceTypeSCD) returns the FPD
        /// metadata. Any other type, such as AIB, returns null, which MaxMakeupFlow turns into 0.
        /// </summary>
        public static DetectorMetadataType Metadata(DeviceTypeID device)
        {
            switch (device)
            {
                case DeviceTypeID.DeviceTypeECD: return WSMetadata.Supplier.Current.Detector.ECD;
                case DeviceTypeID.DeviceTypeFID:
                case DeviceTypeID.DeviceTypeNSD: return WSMetadata.Supplier.Current.Detector.FID;
                case DeviceTypeID.DeviceTypeFPD:
                case DeviceTypeID.DeviceTypePFPD:
                case DeviceTypeID.DeviceTypeSCD: return WSMetadata.Supplier.Current.Detector.FPD;
                case DeviceTypeID.DeviceTypeNPD: return WSMetadata.Supplier.Current.Detector.NPD;
                case DeviceTypeID.DeviceTypeTCD: return WSMetadata.Supplier.Current.Detector.TCD;
                default: return null;
            }
        }
        public GC_ConfigurationFixedDetector FixedConfiguration
        {
            set { m_fixedConfig = value; }
            get { return m_fixedConfig; }
        }
        public VariableConfigurationDetector VariableConfiguration
        {
            set { m_variableConfig = value; }
            get { return m_variableConfig; }
        }
        public DetectorMethod Method
        {
            set { m_method = value; }
            get { return m_method; }
        }
        public virtual bool HasHeater
        {
            get { return HasHeaterAtIndex(0); }
        }
        /// <summary>
        /// A missing configuration or Heater array, or a null element, raises
        /// NullReferenceException. An index past the array raises IndexOutOfRangeException. Both
        /// are reported as no heater. For example, asking for index 1 on a single-heater array
        /// returns false.
        /// </summary>
        public virtual bool HasHeaterAtIndex(int heaterIndex)
        {
            try
            {
                return m_fixedConfig.Heater[heaterIndex].ConfiguredForGC;
            }
            catch(NullReferenceException)
            {
                return false;
            }
            catch(IndexOutOfRangeException)
            {
                return false;
            }
        }
        /// <summary>
        /// Unlike HasHeaterAtIndex, the second catch takes every exception type, so any failure
        /// while reading the EPC entry reads as no EPC.
        /// </summary>
        public virtual bool HasEPC
        {
            get
            {
                try
                {
                    return m_fixedConfig.EPC.ConfiguredForGC;
                }
                catch(NullReferenceException)
                {
                    return false;
                }
                catch(Exception)
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// At this level fuel, utility and makeup availability are all tied to the single EPC flag.
        /// The properties are virtual so that each can be overridden separately.
        /// </summary>
        public virtual bool HasFuel { get { return HasEPC; } }
        public virtual bool HasUtility { get { return HasEPC; } }
        public virtual bool HasMakeup { get { return HasEPC; } }
        /// <summary>
        /// Id selects the label set. Positions 0 and 1 have all five labels. Position 2 has title,
        /// signal and second gas. Position 3 has title and signal only. Any other Id finds nothing.
        /// For example, at Id 2 a non-empty gas2 replaces LabelGas2, while LabelSignal2 keeps its
        /// constructor default.
        /// </summary>
        public override void ApplyLabels(CPLabel cpLabel)
        {
            string title = null;
            string signal1 = null;
            string signal2 = null;
            string gas1 = null;
            string gas2 = null;
            switch (Id)
            {
                case 0:
                    title = cpLabel.Get(CPF_LABEL_ID.Title_F_Det);
                    signal1 = cpLabel.Get(CPF_LABEL_ID.F_Det_Signal1);
                    signal2 = cpLabel.Get(CPF_LABEL_ID.F_Det_Signal2);
                    gas1 = cpLabel.Get(CPF_LABEL_ID.F_Det_Gas1);
                    gas2 = cpLabel.Get(CPF_LABEL_ID.F_Det_Gas2);
                    break;
                case 1:
                    title = cpLabel.Get(CPF_LABEL_ID.Title_B_Det);
                    signal1 = cpLabel.Get(CPF_LABEL_ID.B_Det_Signal1);
                    signal2 = cpLabel.Get(CPF_LABEL_ID.B_Det_Signal2);
                    gas1 = cpLabel.Get(CPF_LABEL_ID.B_Det_Gas1);
                    gas2 = cpLabel.Get(CPF_LABEL_ID.B_Det_Gas2);
                    break;
                case 2:
                    title = cpLabel.Get(CPF_LABEL_ID.Title_A_Det);
                    signal1 = cpLabel.Get(CPF_LABEL_ID.A_Det_Signal);
                    gas2 = cpLabel.Get(CPF_LABEL_ID.A_Det_Gas2);
                    break;
                case 3:
                    title = cpLabel.Get(CPF_LABEL_ID.Title_A_Det2);
                    signal1 = cpLabel.Get(CPF_LABEL_ID.A2_Det_Signal);
                    break;
            }
            // Empty or missing strings leave the current value in place. Any label that is applied
            // marks the component as carrying channel-partner labels.
            if (!string.IsNullOrEmpty(title))
            {
                Name = title;
                m_hasChannelPartnerLabels = true;
            }
            if (!string.IsNullOrEmpty(signal1))
            {
                LabelSignal1 = signal1;
                m_hasChannelPartnerLabels = true;
            }
            if (!string.IsNullOrEmpty(signal2))
            {
                LabelSignal2 = signal2;
                m_hasChannelPartnerLabels = true;
            }
            if (!string.IsNullOrEmpty(gas1))
            {
                LabelGas1 = gas1;
                m_hasChannelPartnerLabels = true;
            }
            if (!string.IsNullOrEmpty(gas2))
            {
                LabelGas2 = gas2;
                m_hasChannelPartnerLabels = true;
            }
        }

        /// <summary>
        /// ConnectionId ignores its channel argument, so channel 0 gives the same connection that
        /// channel 1 would.
        /// </summary>
        public int GetConnectedColumn()                             // Should not be able to use this, since there are two
        {
            return GetConnectedColumn(ConnectionId(0));
        }
        /// <summary>
        /// The first column whose outlet matches decides the result. Its index is returned only if
        /// that column's inlet is a real connection; otherwise the result is -1 and later columns
        /// are not examined. For example, if column 2 has outlet DestFID71FT and a defined inlet,
        /// front detector position 0 gets 2. Unavailable or undefined connections, and no matching
        /// column, also give -1.
        /// </summary>
        public override int GetConnectedColumn(PneumaticConnectionEnum connectionId)
        {
            if (connectionId == PneumaticConnectionEnum.UnAvailable || connectionId == PneumaticConnectionEnum.Undefined) return -1;
            for (int i = 0; i < theGC.GCColumns.ColumnConfiguration.Length; i++)                          // check to see if inlet is a column
            {
                if (connectionId == theGC.GCColumns.ColumnConfiguration[i].OutletConnection)
                {
                    PneumaticConnectionEnum inID = theGC.GCColumns.ColumnConfiguration[i].InletConnection;
                    if (inID != PneumaticConnectionEnum.UnAvailable && inID != PneumaticConnectionEnum.Undefined) return i;
                    return -1;
                }
            }
            return -1;
        }
        public GasID GetColumnGas()                                 // Should not be able to use this, since there are two
        {
            return GetColumnGas(ConnectionId(0));
        }
        /// <summary>
        /// Follows detector to column, column to inlet connection, and inlet to gas source, then
        /// asks that source for the gas. It returns default(GasID) when no column qualifies or no
        /// source is found for the inlet.
        /// </summary>
        public override GasID GetColumnGas(PneumaticConnectionEnum connectionId)
        {
            int columnId = GetConnectedColumn(connectionId);
            if (columnId < 0) return default(GasID);
            PneumaticConnectionEnum inID = theGC.GCColumns.ColumnConfiguration[columnId].InletConnection;
            GCGasSource source = theGC.Source(inID);
            if (source != null) return source.GetColumnGas(inID);
            return default(GasID);
        }
        /// <summary>
        /// Ids 3 and above map to UnAvailable. GetConnectedColumn turns that into -1, so those
        /// positions never report a column or column gas.
        /// </summary>
        public override PneumaticConnectionEnum ConnectionId(int channel)
        // in general, this may be context sensitive. This implementation works for FrontDetector and BackDetector, but not for ValveBox Aux.
        {   // channel unused in the implementation
            switch (m_id)
            {
                case 0: return PneumaticConnectionEnum.DestFID71FT;     // FrontDetector
                case 1: return PneumaticConnectionEnum.DestFSS2BDET;    // BackDetector
                case 2: return PneumaticConnectionEnum.DestSSVAUX;      // ValveBox Auxilliary
                default: return PneumaticConnectionEnum.UnAvailable;   // Error
            }
        }
        /// <summary>
        /// Only ids 0 to 2 get a name. Any other id leaves config.name unset, but Type is still
        /// filled from TypeId.
        /// </summary>
        public override IPBModelConfigurationComponentConfiguration IPBComponentConfiguration
        {
            get
            {
                IPBModelConfigurationComponentConfiguration config = new IPBModelConfigurationComponentConfiguration();
                switch (m_id)
                {
                    default: break;
                    case 0: config.name = "FrontDetector"; break;
                    case 1: config.name = "BackDetector"; break;
                    case 2: config.name = "ThirdDetector"; break;
                }
                config.Type = TypeId.ToString();
                return config;
            }
        }
        /// <summary>
        /// Dispatches on the first signal's type. DualFPD, FPD_Plus and SCD share FPDetector, and
        /// FID1E12 and NSD both become CPDetector. A null configuration, an empty Signal array or
        /// an unlisted type falls through to a plain GCDetector.
        /// </summary>
        public static GCDetector MakeGCDetector(int id, GC_ConfigurationFixedDetector fixedConfig, VariableConfigurationDetector variableConfig)
        {
            if (fixedConfig != null && !Utility.IsNullOrEmpty(fixedConfig.Signal))
            {
                switch (fixedConfig.Signal[0].TypeID)
                {
                    default: break;
                    case DeviceTypeID.DeviceTypeAIB: return new AIBDetector(id, fixedConfig, variableConfig);
                    case DeviceTypeID.DeviceTypeFPD:
                    case DeviceTypeID.DualFPD:
                    case DeviceTypeID.FPD_Plus:
                    case DeviceTypeID.DeviceTypeSCD: return new FPDetector(id, fixedConfig, variableConfig);
                    case DeviceTypeID.DeviceTypeECD: return new ECDetector(id, fixedConfig, variableConfig);
                    case DeviceTypeID.DeviceTypeFID: return new FIDetector(id, fixedConfig, variableConfig);
                    case DeviceTypeID.DeviceTypeNPD: return new NPDetector(id, fixedConfig, variableConfig);
                    case DeviceTypeID.DeviceTypeTCD: return new TCDetector(id, fixedConfig, variableConfig);
                    case DeviceTypeID.DeviceTypeFID1E12:
                    case DeviceTypeID.DeviceTypeNSD: return new CPDetector(id, fixedConfig, variableConfig);
                }
            }
            return new GCDetector(id, fixedConfig, variableConfig);
        }
        /// <summary>
        /// Stores references, not copies, at index m_id. Both contract arrays must already be long
        /// enough for this position.
        /// </summary>
        public override void ExportToContract(GC_Configuration config)
        {
            config.Fixed.Detector[m_id] = m_fixedConfig;
            config.Variable.Detector[m_id] = m_variableConfig;
        }
        /// <summary>
        /// A missing Detector array is created with four empty entries, so positions 0 to 3 can be
        /// filled. A position past the array's length is skipped. The stored value is the current
        /// Method reference, even when it is null.
        /// </summary>
        public override void ExportToContract(Method method)
        {
            if (method == null || method.GC == null) return;
            if (method.GC.Detector == null) method.GC.Detector = new DetectorMethod[] { new DetectorMethod(), new DetectorMethod(), new DetectorMethod(), new DetectorMethod() };
            if (m_id >= method.GC.Detector.Length) return;
            method.GC.Detector[m_id] = Method;
        }
        /// <summary>
        /// Replaces both configurations wholesale. It throws if either contract array is shorter
        /// than m_id + 1.
        /// </summary>
        public override void ImportFromContract(GC_Configuration config)
        {
            m_fixedConfig = config.Fixed.Detector[m_id];
            m_variableConfig = config.Variable.Detector[m_id];
        }
        public override void ImportFromContract(Method method)
        {
            // As in the export, a position beyond the Detector array is skipped.
            if (method != null && method.GC.Detector != null && m_id < method.GC.Detector.Length)
            {
                // Keeps a reference to the contract's DetectorMethod rather than a copy. Both
                // column compensation flags are then forced to whether IsFwAtLeastRev(1, 9) holds.
                // The reports and audit entries show ColComp values only when the flag is set, so
                // on firmware that fails the check they are hidden even if non-zero.
                m_method = method.GC.Detector[m_id];
                if (m_method.Setpoints != null)
                {
                    bool colCompSupported = this.theGC.IsFwAtLeastRev(1, 9);
                    m_method.Setpoints.ColComp1Specified = colCompSupported;
                    m_method.Setpoints.ColComp2Specified = colCompSupported;
                }
            }
        }
        /// <summary>
        /// The makeup gas suffix is omitted while no variable configuration is present.
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + (m_variableConfig == null ? string.Empty : " Makeup Gas: " + GCLists.GasIds.Display(m_variableConfig.MakeupGas));
        }

        /// <summary>
        /// Both this detector and o must have a method with setpoints. Fuel is compared under the
        /// H2 label and utility under the air label, and then makeup flow and carrier-flow
        /// correction are compared. Each result goes through GasChromatograph.ListAccumulate.
        /// </summary>
        public virtual IEnumerable<AuditTrailEntryType> CompareMoreDetectorParams(GCDetector o)
        {
            List<AuditTrailEntryType> entries = new List<AuditTrailEntryType>();

            GasChromatograph.ListAccumulate(entries, AuditTrailEntryType.CompareOnOffSetpoints(
                NameX() + " " + u18N.H2_FLOW, m_method.Setpoints.Fuel, m_method.Setpoints.FuelFlow,
                o.m_method.Setpoints.Fuel, o.m_method.Setpoints.FuelFlow, UnitsTypes.VolumetricFlow));
            GasChromatograph.ListAccumulate(entries, AuditTrailEntryType.CompareOnOffSetpoints(
                NameX() + " " + u18N.AIR_FLOW, m_method.Setpoints.Utility, m_method.Setpoints.UtilityFlow,
                o.m_method.Setpoints.Utility, o.m_method.Setpoints.UtilityFlow, UnitsTypes.VolumetricFlow));

            entries.AddRange(CompareMakeupFlow(o));
            entries.AddRange(CompareCarrierFlowCorrection(o));

            return entries;
        }

        /// <summary>
        /// The fuel line switches to the combined H2 label only when ConstantTotalFuel is both
        /// specified and true. The structured report then adds air, makeup and the
        /// carrier-correction item.
        /// </summary>
        public virtual ParameterType[] MoreDetectorParamsX()
        {
            List<ParameterType> entries = new List<ParameterType>();
            if (m_method.Setpoints.ConstantTotalFuelSpecified && m_method.Setpoints.ConstantTotalFuel)
            {
                entries.Add(ParameterType.ParameterOnOff(u18N.H2_FLOW_COMBINED, m_method.Setpoints.Fuel, m_method.Setpoints.FuelFlow, UnitsTypes.VolumetricFlow));
            }
            else
            {
                entries.Add(ParameterType.ParameterOnOff(u18N.H2_FLOW, m_method.Setpoints.Fuel, m_method.Setpoints.FuelFlow, UnitsTypes.VolumetricFlow));
            }
            entries.Add(ParameterType.ParameterOnOff(u18N.AIR_FLOW, m_method.Setpoints.Utility, m_method.Setpoints.UtilityFlow, UnitsTypes.VolumetricFlow));
            entries.AddRange(ReportMakeupFlowX());
            GasChromatograph.ListAccumulate(entries, ReportCarrierFlowCorrection());

            return entries.ToArray();
        }

        /// <summary>
        /// ConstantTotalFlow is tested first. When it and ConstantTotalFuel are both on, the result
        /// says the carrier is included in makeup, not in fuel. The item ID is the same in all
        /// three cases; only the value text differs.
        /// </summary>
        private ParameterType ReportCarrierFlowCorrection()
        {
            ParameterType item;
            if (m_method.Setpoints.ConstantTotalFlow)
            {
                item = new ParameterType("CARRIER_GAS_CORRECTION", null,
                    u18N.CARRIER_INCLUDED_IN_MAKEUP);
            }
            else if (m_method.Setpoints.ConstantTotalFuelSpecified && m_method.Setpoints.ConstantTotalFuel)
            {
                item = new ParameterType("CARRIER_GAS_CORRECTION", null,
                    u18N.CARRIER_INCLUDED_IN_FUEL);
            }
            else
            {
                item = new ParameterType("CARRIER_GAS_CORRECTION", null,
                    u18N.CARRIER_NOT_INCLUDED);
            }
            return item;
        }

        /// <summary>
        /// Unlike MoreDetectorParamsX, the text form always uses the plain H2 label and has no
        /// carrier-correction line.
        /// </summary>
        public virtual string MoreDetectorParams()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(FormatOnOffValEx(u18N.H2_FLOW, m_method.Setpoints.Fuel, m_method.Setpoints.FuelFlow, UnitsTypes.VolumetricFlow, true));
            sb.AppendLine(FormatOnOffValEx(u18N.AIR_FLOW, m_method.Setpoints.Utility, m_method.Setpoints.UtilityFlow, UnitsTypes.VolumetricFlow, true));
            sb.Append(ReportMakeupFlow());
            return sb.ToString();
        }
        /// <summary>
        /// Only the label depends on ConstantTotalFlow. The value is the MakeupFlow setpoint
        /// unchanged, whereas ReportMakeupFlow subtracts the column flow in the same case.
        /// </summary>
        protected ParameterType[] ReportMakeupFlowX()
        {
            List<ParameterType> entries = new List<ParameterType>();
            if (m_method.Setpoints.ConstantTotalFlow)
            {
                entries.Add(ParameterType.ParameterOnOff(u18N.MAKEUP_FLOW_COMBINED, m_method.Setpoints.Makeup, m_method.Setpoints.MakeupFlow, UnitsTypes.VolumetricFlow));
            }
            else
            {
                entries.Add(ParameterType.ParameterOnOff(u18N.MAKEUP_FLOW, m_method.Setpoints.Makeup, m_method.Setpoints.MakeupFlow, UnitsTypes.VolumetricFlow));
            }
            return entries.ToArray();
        }

        /// <summary>
        /// Compares the rendered value texts of the three-way carrier choice on each side. A switch
        /// from makeup-included to fuel-included therefore shows as a change between those two
        /// texts.
        /// </summary>
        protected IEnumerable<AuditTrailEntryType> CompareCarrierFlowCorrection(GCDetector o)
        {
            List<AuditTrailEntryType> entries = new List<AuditTrailEntryType>();

            string mysetpoint = ReportCarrierFlowCorrection().Value;
            string othersetpoint = o.ReportCarrierFlowCorrection().Value;
            GasChromatograph.ListAccumulate(entries, AuditTrailEntryType.CompareStringSetpoints(NameX() + " " + u18N.CARRIER_GAS_CORRECTION,
                mysetpoint, othersetpoint));

            return entries;
        }

        protected IEnumerable<AuditTrailEntryType> CompareMakeupFlow(GCDetector o)
        {
            List<AuditTrailEntryType> entries = new List<AuditTrailEntryType>();

            GasChromatograph.ListAccumulate(entries, AuditTrailEntryType.CompareOnOffSetpoints(
                NameX() + " " + u18N.MAKEUP_FLOW, m_method.Setpoints.Makeup, m_method.Setpoints.MakeupFlow,
                o.m_method.Setpoints.Makeup, o.m_method.Setpoints.MakeupFlow, UnitsTypes.VolumetricFlow));

            return entries;
        }

        /// <summary>
        /// Two lines are produced. Under constant column-plus-makeup the code treats MakeupFlow as
        /// the combined total, shows makeup alone as that total minus CalculateColumnFlow() rounded
        /// to three places, and shows the total on the second line. For example, MakeupFlow 30 and
        /// column flow 1.2 give makeup 28.8 and a combined line of 30.
        /// </summary>
        protected string ReportMakeupFlow()
        {
            StringBuilder sb = new StringBuilder();
            if (m_method.Setpoints.ConstantTotalFlow)
            {
                double makeupflow = Math.Round(
                    m_method.Setpoints.MakeupFlow - CalculateColumnFlow()
                    , 3);
                sb.AppendLine(FormatOnOffValEx(u18N.MAKEUP_FLOW, m_method.Setpoints.Makeup, makeupflow,
                    UnitsTypes.VolumetricFlow, true));
                // Inside this branch ConstantTotalFlow is true, so this line always reads On.
                sb.AppendLine(FormatOnOffValEx(u18N.CONST_COL_PLUS_MAKEUP, m_method.Setpoints.ConstantTotalFlow ?
                    OnOffState.On : OnOffState.Off, m_method.Setpoints.MakeupFlow, UnitsTypes.VolumetricFlow, true));
            }
            else
            {
                sb.AppendLine(FormatOnOffValEx(u18N.MAKEUP_FLOW, m_method.Setpoints.Makeup,
                    m_method.Setpoints.MakeupFlow, UnitsTypes.VolumetricFlow, true));
                // Here the state reads Off, and the value shown is the TotalFlow setpoint rather
                // than MakeupFlow.
                sb.AppendLine(FormatOnOffValEx(u18N.CONST_COL_PLUS_MAKEUP, m_method.Setpoints.ConstantTotalFlow ?
                    OnOffState.On : OnOffState.Off, m_method.Setpoints.TotalFlow, UnitsTypes.VolumetricFlow, true));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Lines are appended in a fixed order: header, readiness, column compensation, heater,
        /// then the subclass extras. A null reference or bad index stops the report but keeps the
        /// lines already appended. Column compensation lines appear only when specified and greater
        /// than zero.
        /// </summary>
        public override string ReportParameters()
        {
            StringBuilder sb = new StringBuilder();
            if (m_method != null)
            {
                try
                {
                    sb.AppendLine(GCLists.SignalModuleIds.Display(DetectorSignalModuleId(m_id)) + " " + GCLists.DeviceTypeIds.Display(m_type));
                    ReportDeterminesReadiness(((ReadinessControl)m_method).DeterminesReadiness, ref sb);
                    if (m_method.Setpoints.ColComp1Specified && m_method.Setpoints.ColComp1 > 0)
                    {
                        sb.AppendLine(string.Format(u18N.FMT_CC1, m_method.Setpoints.ColComp1));
                    }
                    if (m_method.Setpoints.ColComp2Specified && m_method.Setpoints.ColComp2 > 0)
                    {
                        sb.AppendLine(string.Format(u18N.FMT_CC2, m_method.Setpoints.ColComp2));
                    }
                    if (HasHeater) sb.AppendLine(FormatOnOffValEx(u18N.HEATER, m_method.Setpoints.Heater, m_method.Setpoints.Temperature, UnitsTypes.Temperature, true));
                    GasChromatograph.SBAccumulate(sb, MoreDetectorParams());
                }
                catch (NullReferenceException) { }
                catch (IndexOutOfRangeException) { }
            }
            return sb.ToString();
        }
        /// <summary>
        /// The header text used as the prefix of every audit-trail entry for this detector.
        /// </summary>
        protected string NameX()
        {
            return GCLists.SignalModuleIds.Display(DetectorSignalModuleId(m_id)) + " " + GCLists.DeviceTypeIds.Display(m_type);
        }
        /// <summary>
        /// The section ID is 1-based, so m_id 0 gives "Detector 1". With no method, the section
        /// keeps no ID or name and has an empty parameter array. There is no catch here, so
        /// exceptions reach the caller.
        /// </summary>
        public override SectionType ReportParametersX()
        {
            SectionType entries = new SectionType();
            List<ParameterType> items = new List<ParameterType>();
            if (m_method != null)
            {
                entries.ID = "Detector " + (m_id + 1).ToString();
                entries.Name = GCLists.SignalModuleIds.Display(DetectorSignalModuleId(m_id)) + " " + GCLists.DeviceTypeIds.Display(m_type);
                GasChromatograph.ListAccumulate(items, ReportDeterminesReadinessX(((ReadinessControl)m_method).DeterminesReadiness));
                if (m_method.Setpoints.ColComp1Specified && m_method.Setpoints.ColComp1 > 0)
                {
                    // Column compensation items carry empty ID and Name; the formatted text lives
                    // entirely in Value.
                    ParameterType item = new ParameterType();
                    item.ID = string.Empty;
                    item.Name = string.Empty;
                    item.Value = string.Format(u18N.FMT_CC1, m_method.Setpoints.ColComp1);
                    items.Add(item);
                }
                if (m_method.Setpoints.ColComp2Specified && m_method.Setpoints.ColComp2 > 0)
                {
                    ParameterType item = new ParameterType();
                    item.ID = string.Empty;
                    item.Name = string.Empty;
                    item.Value = string.Format(u18N.FMT_CC2, m_method.Setpoints.ColComp2);
                    items.Add(item);
                }

                if (HasHeater) items.Add(ParameterType.ParameterOnOff(u18N.HEATER,
                    m_method.Setpoints.Heater, m_method.Setpoints.Temperature, UnitsTypes.Temperature));

                items.AddRange(MoreDetectorParamsX());
            }
            entries.Parameter = items.ToArray();
            return entries;
        }

        /// <summary>
        /// Non-detectors are handed to the base comparison. Detectors at different positions yield
        /// an empty list. A change of device type yields one type entry and skips every setpoint
        /// comparison, because the setpoints of different types are not compared.
        /// </summary>
        public override IEnumerable<AuditTrailEntryType> GetAuditTrail(GCComponent other)
        {
            if (!(other is GCDetector)) return base.GetAuditTrail(other);
            GCDetector theOther = other as GCDetector;
            List<AuditTrailEntryType> entries = new List<AuditTrailEntryType>();
            if (m_id == theOther.m_id)
            {
                if (theOther.m_type != m_type)
                {
                    GasChromatograph.ListAccumulate(entries, AuditTrailEntryType.CompareStringSetpoints(NameX(), GCLists.DeviceTypeIds.Display(m_type),
                        GCLists.DeviceTypeIds.Display(theOther.m_type)));
                }
                else
                {
                    GasChromatograph.ListAccumulate(entries, AuditTrailEntryType.CompareBoolSetpoints(NameX() + " " + u18N.DETERMINES_READINESS,
                        ((ReadinessControl)m_method).DeterminesReadiness, ((ReadinessControl)theOther.m_method).DeterminesReadiness));

                    GasChromatograph.ListAccumulate(entries, AuditTrailEntryType.CompareStringSetpoints(
                        NameX() + " " + u18N.MAKEUP, GCLists.GasIds.Display(m_variableConfig.MakeupGas), GCLists.GasIds.Display(theOther.m_variableConfig.MakeupGas)));

                    // A compensation value that is unspecified or not positive becomes an empty
                    // string. Turning compensation off therefore appears as a change from the
                    // formatted text to empty.
                    string s1 = string.Empty;
                    string s2 = string.Empty;
                    if (m_method.Setpoints.ColComp1Specified && m_method.Setpoints.ColComp1 > 0)
                    {
                        s1 = string.Format(u18N.FMT_CC1, m_method.Setpoints.ColComp1);
                    }
                    if (theOther.m_method.Setpoints.ColComp1Specified && theOther.m_method.Setpoints.ColComp1 > 0)
                    {
                        s2 = string.Format(u18N.FMT_CC1, theOther.m_method.Setpoints.ColComp1);
                    }
                    GasChromatograph.ListAccumulate(entries, AuditTrailEntryType.CompareStringSetpoints(NameX(), s1, s2));

                    s1 = string.Empty;
                    s2 = string.Empty;
                    if (m_method.Setpoints.ColComp2Specified && m_method.Setpoints.ColComp2 > 0)
                    {
                        s1 = string.Format(u18N.FMT_CC2, m_method.Setpoints.ColComp2);
                    }
                    if (theOther.m_method.Setpoints.ColComp2Specified && theOther.m_method.Setpoints.ColComp2 > 0)
                    {
                        s2 = string.Format(u18N.FMT_CC2, theOther.m_method.Setpoints.ColComp2);
                    }
                    GasChromatograph.ListAccumulate(entries, AuditTrailEntryType.CompareStringSetpoints(NameX(), s1, s2));

                    // This detector is treated as the prior state and theOther as the new one.
                    // Heater present on both sides is compared. Present only here is logged as
                    // Deleted. Present only on the other side is logged as Added with the other's
                    // value and unit. Absent on both sides adds nothing.
                    if (HasHeater && theOther.HasHeater)
                    {
                        GasChromatograph.ListAccumulate(entries, AuditTrailEntryType.CompareOnOffSetpoints(
                          NameX() + " " + u18N.HEATER, m_method.Setpoints.Heater, m_method.Setpoints.Temperature,
                          theOther.m_method.Setpoints.Heater, theOther.m_method.Setpoints.Temperature, UnitsTypes.Temperature));
                    }
                    if (HasHeater && !theOther.HasHeater)
                    {
                        string entryText = string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, NameX() + " " + u18N.HEATER);
                        entries.Add(new AuditTrailEntryType(OperationEnum.Deleted, entryText));
                    }
                    if (!HasHeater && theOther.HasHeater)
                    {
                        ParameterType parm = ParameterType.ParameterOnOff(
                            u18N.HEATER, theOther.m_method.Setpoints.Heater, theOther.m_method.Setpoints.Temperature,
                            UnitsTypes.Temperature);
                        string entryText = string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, NameX() + " " + u18N.HEATER, parm.Value + parm.Unit);
                        entries.Add(new AuditTrailEntryType(OperationEnum.Added, entryText));
                    }

                    entries.AddRange(CompareMoreDetectorParams(theOther));
                }
            }
            return entries;
        }

        /// <summary>
        /// The SectionType created first is used only when m_fixedConfig is null; otherwise every
        /// switch branch replaces it. Positions above 2 get a generic 1-based "DETECTOR n" section.
        /// </summary>
        public override SectionType GCConfigurationParametersX()
        {
            SectionType entries = new SectionType();
            List<ParameterType> items = new List<ParameterType>();
            if (m_fixedConfig != null)
            {
                switch (m_id)
                {
                    default:
                        entries = new SectionType();
                        entries.ID = "DETECTOR " + (m_id + 1).ToString();
                        entries.Name = u18N.DETECTOR + " " + (m_id + 1).ToString();
                        break;
                    case 0:
                        entries = new SectionType("FRONT_DETECTOR");
                        break;
                    case 1:
                        entries = new SectionType("BACK_DETECTOR");
                        break;
                    case 2:
                        entries = new SectionType("THIRD_DETECTOR");
                        break;
                 }
                // Both signal items show the same detector type, taken from TypeId, not from each
                // signal's own TypeID. Signal must have at least two entries or the index raises.
                string detectortype = GCLists.DeviceTypeIds.Display(TypeId);
                if (m_fixedConfig.Signal[0] != null && m_fixedConfig.Signal[0].ConfiguredForGC)
                {
                    ParameterType item = new ParameterType();
                    item.ID = "SIGNAL 1 TYPE";
                    item.Name = u18N.SIGNAL + " 1 " + u18N.TYPE;
                    item.Value = detectortype;
                    items.Add(item);
                }
                if (m_fixedConfig.Signal[1] != null && m_fixedConfig.Signal[1].ConfiguredForGC)
                {
                    ParameterType item = new ParameterType();
                    item.ID = "SIGNAL 2 TYPE";
                    item.Name = u18N.SIGNAL + " 2 " + u18N.TYPE;
                    item.Value = detectortype;
                    items.Add(item);
                }
            }
            entries.Parameter = items.ToArray();
            return entries;
        }

        /// <summary>
        /// The text form of GCConfigurationParametersX. Any exception is swallowed, so a failure
        /// drops the remaining lines but keeps those already appended.
        /// </summary>
        public override string GCConfigurationParameters()
        {
            StringBuilder sb = new StringBuilder();
            if (m_fixedConfig != null)
            {
                try
                {
                    string lbl;
                    switch (m_id)
                    {
                        default: lbl = u18N.DETECTOR + " " + (m_id + 1).ToString(); break;
                        case 0: lbl = u18N.FRONT_DETECTOR; break;
                        case 1: lbl = u18N.BACK_DETECTOR; break;
                        case 2: lbl = u18N.THIRD_DETECTOR; break;
                    }
                    sb.AppendLine(lbl);
                    string detectortype = GCLists.DeviceTypeIds.Display(TypeId);
                    if (m_fixedConfig.Signal[0] != null && m_fixedConfig.Signal[0].ConfiguredForGC)
                    {
                        lbl = u18N.SIGNAL + " 1 " + u18N.TYPE;
                        sb.AppendLine(Format_One_Param(lbl, detectortype));
                    }
                    if (m_fixedConfig.Signal[1] != null && m_fixedConfig.Signal[1].ConfiguredForGC)
                    {
                        lbl = u18N.SIGNAL + " 2 " + u18N.TYPE;
                        sb.AppendLine(Format_One_Param(lbl, detectortype));
                    }
                }
                catch (Exception)
                {
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// The entry's display text comes from DisplaySignalSourceModuleID, so it picks up any
        /// channel-partner signal labels.
        /// </summary>
        private void AddSignal(List<SignalEventItem> signalList, SignalSourceModuleID module, SignalEvents eventId)
        {
            signalList.Add(new SignalEventItem(DisplaySignalSourceModuleID(module), eventId));
        }
        /// <summary>
        /// A null other detector counts as a different type.
        /// </summary>
        public virtual bool IsSameDetectorType(GCDetector otherDetector)
        {
            return (otherDetector != null && TypeId == otherDetector.TypeId);
        }
        /// <summary>
        /// Front (0) adds Det1, adds Det2 when its second signal is configured, and adds
        /// Det1MinusDet2 when the back detector has the same type. Back (1) does the same with Det3
        /// and Det4, using the front detector as partner. For example, FIDs in both positions give
        /// each side a difference signal. Positions 2 and 3 add one aux signal. A null type or an
        /// Id above 3 adds nothing.
        /// </summary>
        public void MergeToDetectorSignalList(List<SignalEventItem> signalList)
        {
            if (TypeId == DeviceTypeID.DeviceTypeNull || Id > 3) return;
            GCDetector o = null; // other detector

            switch (Id)
            {
                default: break;
                case 0:
                    AddSignal(signalList, SignalSourceModuleID.Det1Signal, SignalEvents.Det1Signal);
                    // Reads Signal[1] without a length check, so the fixed configuration needs two
                    // signal entries here.
                    if (m_fixedConfig.Signal[1].ConfiguredForGC)
                    {
                        AddSignal(signalList, SignalSourceModuleID.Det2Signal, SignalEvents.Det2Signal);
                    }
                    o = theGC.DetectorAt(1);
                    if (IsSameDetectorType(o))
                    {
                        AddSignal(signalList, SignalSourceModuleID.Det1MinusDet2, SignalEvents.Det1MinusDet2);
                    }
                    break;
                case 1:
                    AddSignal(signalList, SignalSourceModuleID.Det3Signal, SignalEvents.Det3Signal);
                    if (m_fixedConfig.Signal[1].ConfiguredForGC)
                    {
                        AddSignal(signalList, SignalSourceModuleID.Det4Signal, SignalEvents.Det4Signal);
                    }
                    o = theGC.DetectorAt(0);
                    if (IsSameDetectorType(o))
                    {
                        AddSignal(signalList, SignalSourceModuleID.Det3MinusDet4, SignalEvents.Det3MinusDet4);
                    }
                    break;
                case 2:
                    AddSignal(signalList, SignalSourceModuleID.AuxSignal, SignalEvents.DetAuxSignal);
                    break;
                case 3:
                    AddSignal(signalList, SignalSourceModuleID.Aux2Signal, SignalEvents.DetAux2Signal);
                    break;
            }
        }

        /// <summary>
        /// Makes the same choices as MergeToDetectorSignalList, but as tree nodes. A null type or
        /// an Id above 3 returns null, while a negative Id returns an empty list.
        /// </summary>
        public virtual List<GTreeNode<SignalSourceInfo>> CreateDetectorSignalTree()
        {
            if (TypeId == DeviceTypeID.DeviceTypeNull || Id > 3) return null;
            List<GTreeNode<SignalSourceInfo>> signalItems = new List<GTreeNode<SignalSourceInfo>>();
            GCDetector o = null; // other detector

            switch (Id)
            {
                case 0:
                    signalItems.Add(MakeDetectorTreeItem(SignalSourceModuleID.Det1Signal));
                    if (m_fixedConfig.Signal[1].ConfiguredForGC)
                    {
                        signalItems.Add(MakeDetectorTreeItem(SignalSourceModuleID.Det2Signal));
                    }
                    o = theGC.DetectorAt(1);
                    if (IsSameDetectorType(o))
                    {
                        signalItems.Add(MakeDetectorTreeItem(SignalSourceModuleID.Det1MinusDet2));
                    }
                    break;
                case 1:
                    signalItems.Add(MakeDetectorTreeItem(SignalSourceModuleID.Det3Signal));
                    if (m_fixedConfig.Signal[1].ConfiguredForGC)
                    {
                        signalItems.Add(MakeDetectorTreeItem(SignalSourceModuleID.Det4Signal));
                    }
                    o = theGC.DetectorAt(0);
                    if (IsSameDetectorType(o))
                    {
                        signalItems.Add(MakeDetectorTreeItem(SignalSourceModuleID.Det3MinusDet4));
                    }
                    break;
                case 2:
                    signalItems.Add(MakeDetectorTreeItem(SignalSourceModuleID.AuxSignal));
                    break;
                case 3:
                    signalItems.Add(MakeDetectorTreeItem(SignalSourceModuleID.Aux2Signal));
                    break;
            }
            return signalItems;
        }
        /// <summary>
        /// 2 and 3 map to the two aux detectors, and any other position maps to Unknown.
        /// </summary>
        public static SignalSourceModuleID DetectorSignalModuleId(int position)
        {
            switch (position)               // 0 = FrontDet, 1 = BackDet
            {
                default: return SignalSourceModuleID.Unknown;
                case 0: return SignalSourceModuleID.FrontDetector;
                case 1: return SignalSourceModuleID.BackDetector;
                case 2: return SignalSourceModuleID.Aux1Detector;
                case 3: return SignalSourceModuleID.Aux2Detector;
            }
        }
        /// <summary>
        /// Branches are built from the heater and the device type. A heater adds a zone branch, and
        /// SCD adds a heater-window branch. AIB and FID1E12 get no gas branches. ECD gets makeup
        /// only, TCD gets utility and makeup, and every other type gets fuel, utility and makeup.
        /// For example, a heated TCD yields heater, utility and makeup. With no branches the result
        /// is null.
        /// </summary>
        public override GTreeNode<SignalSourceInfo> CreateSignalTree()
        {
            SignalSourceModuleID mod;
            mod = DetectorSignalModuleId(Id);
            List<GTreeNode<SignalSourceInfo>> items = new List<GTreeNode<SignalSourceInfo>>();
            if (HasHeater) items.Add(GasChromatograph.CreateZoneHeaterTree(GCLists.SignalSubSystemIds.Display(SignalSourceSubSystemID.Heater1), mod));
            if (TypeId == DeviceTypeID.DeviceTypeSCD)
            {
                items.Add(GasChromatograph.CreateZoneHeaterTree(GCLists.SignalSubSystemIds.Display(SignalSourceSubSystemID.HTRWindow), mod, SignalSourceSubSystemID.HTRWindow));
            }
            if (TypeId != DeviceTypeID.DeviceTypeAIB && TypeId != DeviceTypeID.DeviceTypeFID1E12)
            {
                if (TypeId != DeviceTypeID.DeviceTypeECD)
                {
                    if (TypeId != DeviceTypeID.DeviceTypeTCD)
                    {
                        AddGasTree(items, mod, GCLists.DetectorFlows.Fuel);
                    }
                    AddGasTree(items, mod, GCLists.DetectorFlows.Utility);
                }
                AddGasTree(items, mod, GCLists.DetectorFlows.Makeup);
            }
            if (items.Count > 0)
            {
                return new GTreeNode<SignalSourceInfo>
                {
                    Text = string.Format("{0} ({1})", GCLists.SignalModuleIds.Display(mod), GCLists.DeviceTypeIds.Display(TypeId)),
                    Branches = items
                };
            }
            return null;
        }

        /// <summary>
        /// The flow enum's numeric value becomes the gas index. Both nodes use the Gas1 pressure
        /// and flow subsystems, and the index alone tells the streams apart. Each call adds exactly
        /// two nodes.
        /// </summary>
        public virtual void AddGasTree(List<GTreeNode<SignalSourceInfo>> items, SignalSourceModuleID detModule, GCLists.DetectorFlows gasStream)
        {
            string txtgas = GCLists.DetectorFlowIds.Display(gasStream);
            uint indexGas = (uint)gasStream;
            items.Add(GasChromatograph.CreatePneumaticsTree(txtgas + " - " + GCLists.SignalSubSystemIds.Display(SignalSourceSubSystemID.Gas1Pressure), detModule, SignalSourceSubSystemID.Gas1Pressure, indexGas));
            items.Add(GasChromatograph.CreateFlowTree(txtgas + " - " + GCLists.SignalSubSystemIds.Display(SignalSourceSubSystemID.Gas1Flow), detModule, indexGas));
        }
        /// <summary>
        /// Maps a signal back to its detector position. Det1Signal2 and both difference signals
        /// belong to their first detector. For example, Det4Signal gives 1. Anything unlisted gives
        /// -1.
        /// </summary>
        internal static int IdSignalSource(SignalSourceModuleID id)
        {
            switch (id)
            {
                default: return -1;
                case SignalSourceModuleID.Det1Signal:
                case SignalSourceModuleID.Det1Signal2:
                case SignalSourceModuleID.Det2Signal:
                case SignalSourceModuleID.Det1MinusDet2: return 0;
                case SignalSourceModuleID.Det3Signal:
                case SignalSourceModuleID.Det4Signal:
                case SignalSourceModuleID.Det3MinusDet4: return 1;
                case SignalSourceModuleID.AuxSignal: return 2;
                case SignalSourceModuleID.Aux2Signal: return 3;
            }
        }
        /// <summary>
        /// First-signal ids are shown with LabelSignal1 and second-signal ids with LabelSignal2.
        /// Every other id, including the difference signals, is shown with the device type's
        /// display text.
        /// </summary>
        internal string DisplaySignalSourceModuleID(SignalSourceModuleID moduleId)
        {
            string txt;
            switch (moduleId)
            {
                default:
                    txt = string.Format("{0} ({1})", GCLists.SignalModuleIds.Display(moduleId), GCLists.DeviceTypeIds.Display(TypeId));
                    break;
                case SignalSourceModuleID.Det1Signal:
                case SignalSourceModuleID.Det1Signal2:
                case SignalSourceModuleID.Det3Signal:
                    txt = string.Format("{0} ({1})", GCLists.SignalModuleIds.Display(moduleId), LabelSignal1);
                    break;
                case SignalSourceModuleID.Det2Signal:
                case SignalSourceModuleID.Det4Signal:
                    txt = string.Format("{0} ({1})", GCLists.SignalModuleIds.Display(moduleId), LabelSignal2);
                    break;
            }
            return txt;
        }
        private GTreeNode<SignalSourceInfo> MakeDetectorTreeItem(SignalSourceModuleID moduleId)
        {
            return new GTreeNode<SignalSourceInfo> { Item = MakeDetectorSignalSource(moduleId), Text = DisplaySignalSourceModuleID(moduleId) };
        }
        /// <summary>
        /// Only P0 varies; the subsystem, signal and P3 values are the same for every module.
        /// </summary>
        public static SignalSourceInfo MakeDetectorSignalSource(SignalSourceModuleID moduleId)
        {
            return new SignalSourceInfo { P0 = moduleId, P1 = SignalSourceSubSystemID.Detector1, P2 = SignalSourceSignalID.Signal1, P3 = 50 };
        }
        /// <summary>
        /// idItems[0] is not checked. There must be exactly four parts, the third must be "t", and
        /// the second must name this position. For example, {"x", "bk", "t", "setpoint"} is valid
        /// only when m_id is 1. A null array raises NullReferenceException, which both callers
        /// catch.
        /// </summary>
        private bool IsValidRequest(string[] idItems)
        {
            if (idItems.Length != 4) return false;
            if (idItems[2] != "t") return false;
            switch (idItems[1])
            {
                case "fr": return m_id == 0;
                case "bk": return m_id == 1;
                case "aux": return m_id == 2;
                default: return false;
            }
        }
        /// <summary>
        /// double.MinValue means "no value". It covers an invalid request, an item other than
        /// "state" or "setpoint", and a missing method. The heater state is returned as 1 for On
        /// and 0 otherwise.
        /// </summary>
        public double GetDriverItem(string[] idItems)
        {
            try
            {
                if (!IsValidRequest(idItems)) return double.MinValue;
                switch (idItems[3])
                {
                    case "state": return (m_method.Setpoints.Heater == OnOffState.On ? 1 : 0);
                    case "setpoint": return m_method.Setpoints.Temperature;
                }
            }
            catch (NullReferenceException) { }
            return double.MinValue;
        }
        /// <summary>
        /// Any non-zero value switches the heater On. Invalid requests, unknown items and a missing
        /// method are ignored without any signal to the caller.
        /// </summary>
        public void SetDriverItem(string[] idItems, double value)
        {
            try
            {
                if (!IsValidRequest(idItems)) return;
                switch (idItems[3])
                {
                    case "state": m_method.Setpoints.Heater = value == 0 ? OnOffState.Off : OnOffState.On; break;
                    case "setpoint": m_method.Setpoints.Temperature = value; break;
                }
            }
            catch (NullReferenceException) { }
        }

        /// <summary>
        /// The setters are protected, so only the constructor, ApplyLabels and subclasses change
        /// the labels.
        /// </summary>
        public string LabelSignal1
        {
            get { return m_labelSignal1; }
            protected set { m_labelSignal1 = value; }
        }
        public string LabelSignal2
        {
            get { return m_labelSignal2; }
            protected set { m_labelSignal2 = value; }
        }
        public string LabelGas1
        {
            get { return m_labelGas1; }
            protected set { m_labelGas1 = value; }
        }
        public string LabelGas2
        {
            get { return m_labelGas2; }
            protected set { m_labelGas2 = value; }
        }

        /// <summary>
        /// Loops over the method's detector slots. A slot counts as present when its fixed entry
        /// exists, has exactly two signals with the first configured, and has a variable entry at
        /// the same index. A presence or type mismatch adds GasChromatograph.CantChange, and each
        /// differing gas type adds 1. The function returns the total of all slots.
        /// </summary>
        public static int CheckConsistency(GC_ConfigurationFixed methConfigF, VariableConfiguration methConfigV,
            GC_ConfigurationFixed gcConfigF, VariableConfiguration gcConfigV, StringBuilder report)
        {
            int count = 0;
            // Gas type differences are still written to the report when the Gases bit is set in
            // IgnoreConfigDiffs, but they add nothing to the count.
            bool ignoreGasDiffs = (GasChromatograph.IgnoreConfigDiffs & GasChromatograph.EUseMethod.Gases) != 0;
            // The method's array sets the bound. A shorter GC detector array raises
            // IndexOutOfRangeException, which the catch below counts as 1.
            for (int i = 0; i < methConfigF.Detector.Length; i++)
            {
                int detCount = 0;
                StringBuilder detReport = new StringBuilder();
                try
                {
                    bool detPresentInMethod = methConfigF.Detector[i] != null
                        && methConfigF.Detector[i].Signal != null && methConfigF.Detector[i].Signal.Length == 2
                        && methConfigF.Detector[i].Signal[0].ConfiguredForGC
                        && !Utility.IsNullOrEmpty(methConfigV.Detector)
                        && methConfigV.Detector.Length > i
                        && methConfigV.Detector[i] != null;
                    bool detPresentInGC = gcConfigF.Detector[i] != null
                        && gcConfigF.Detector[i].Signal != null && gcConfigF.Detector[i].Signal.Length == 2
                        && gcConfigF.Detector[i].Signal[0].ConfiguredForGC
                        && !Utility.IsNullOrEmpty(gcConfigV.Detector)
                        && gcConfigV.Detector.Length > i
                        && gcConfigV.Detector[i] != null;
                    if (detPresentInMethod != detPresentInGC)
                    {
                        detReport.AppendLine(string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS,
                            u18N.PRESENT, detPresentInMethod ? u18N.YES : u18N.NO, detPresentInGC ? u18N.YES : u18N.NO, null));
                        detCount += GasChromatograph.CantChange;
                    }

                    // Gas and type comparisons need the slot present on both sides. A slot present
                    // on only one side is reported through the presence mismatch above.
                    if (detPresentInMethod)
                    {

                        if (detPresentInGC)
                        {
                            if (methConfigF.Detector[i].Signal[0].TypeID != gcConfigF.Detector[i].Signal[0].TypeID)
                            {
                                tsGC.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "...CheckDetectorConsistency, Detector TypeID not consistent");
                                detReport.AppendLine(string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS,
                                    u18N.TYPE, GCLists.DeviceTypeIds.Display(methConfigF.Detector[i].Signal[0].TypeID), GCLists.DeviceTypeIds.Display(gcConfigF.Detector[i].Signal[0].TypeID), null));
                                detCount += GasChromatograph.CantChange;
                            }
                            if (methConfigV.Detector[i].FuelGas != gcConfigV.Detector[i].FuelGas)
                            {
                                tsGC.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "...CheckDetectorConsistency, Detector Fuel Gas Type not consistent");
                                detReport.AppendLine(string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS,
                                    u18N.RTE_DETFUEL, GCLists.GasIds.Display(methConfigV.Detector[i].FuelGas), GCLists.GasIds.Display(gcConfigV.Detector[i].FuelGas), null));
                                // For example, a makeup gas that differs between method and GC,
                                // with gas differences not ignored, adds 1 to detCount.
                                if (!ignoreGasDiffs) ++detCount;
                            }
                            if (methConfigV.Detector[i].MakeupGas != gcConfigV.Detector[i].MakeupGas)
                            {
                                tsGC.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "...CheckDetectorConsistency, Detector Makeup Gas Type not consistent");
                                detReport.AppendLine(string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS,
                                    u18N.RTE_DETMAKEUP, GCLists.GasIds.Display(methConfigV.Detector[i].MakeupGas), GCLists.GasIds.Display(gcConfigV.Detector[i].MakeupGas), null));
                                if (!ignoreGasDiffs) ++detCount;
                            }
                            if (methConfigV.Detector[i].UtilityGas != gcConfigV.Detector[i].UtilityGas)
                            {
                                tsGC.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "...CheckDetectorConsistency, Detector Utility Gas Type not consistent");
                                detReport.AppendLine(string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS,
                                    u18N.RTE_DETUTILITY, GCLists.GasIds.Display(methConfigV.Detector[i].UtilityGas), GCLists.GasIds.Display(gcConfigV.Detector[i].UtilityGas), null));
                                if (!ignoreGasDiffs) ++detCount;
                            }
                       }
                    }
                }
                catch (Exception x)
                {
                    // A null or out-of-range access counts as one difference and puts the
                    // exception message in the report. Any other exception type propagates out of
                    // CheckConsistency.
                    if (x is NullReferenceException || x is IndexOutOfRangeException)
                    {
                        ++detCount;
                        detReport.AppendLine(x.Message);
                    }
                    else
                    {
                        throw x;
                    }
                }
                // The per-detector text, with its "Detector n" header (1-based), goes into the
                // report only when that detector has something counted. Gas differences that were
                // ignored through ignoreGasDiffs therefore never appear on their own.
                if (detCount > 0)
                {
                    // The 1-based header is inserted ahead of the lines already collected for this
                    // slot.
                    detReport.Insert(0, u18N.DETECTOR + " " + (i + 1).ToString() + Environment.NewLine);
                    report.AppendLine(detReport.ToString());
                }
                count += detCount;
            }
            return count;
        }
        /// <summary>
        /// Returns 0 for types that Metadata does not map, such as AIB and TCD-unrelated types
        /// without an entry.
        /// </summary>
        public virtual double MaxMakeupFlow
        {
            get
            {
                DetectorMetadataType t = Metadata(TypeId);
                if (t != null)
                {
                    return t.MakeupFlow.Maximum;
                }
                return 0;
            }
        }

        /// <summary>
        /// One trace source shared by all detectors, at Verbose level. CheckConsistency logs each
        /// mismatch through it as an Information event with id 1.
        /// </summary>
        public static System.Diagnostics.TraceSource tsGC = new System.Diagnostics.TraceSource("GC7890:", System.Diagnostics.SourceLevels.Verbose);
    }
}
