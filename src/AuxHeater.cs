/*
 * Models one auxiliary thermal zone of the GC by holding its fixed and variable hardware
 * configuration and its method settings, and copying them to and from the configuration and method
 * contracts by the heater's id. Import keeps a readiness copy of the method values, and may blank
 * the method when the heater's type matches the HideHeater setting. Driver requests read and write
 * that copy, and each write makes it the active method. Reports, audit trails, signal trees and
 * consistency checks are built from the same fields and skip or shorten output for hidden heaters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Xml.Serialization;
using Agilent.Analytical.GC7890.GCModel.AuditTrail;
using Agilent.Analytical.GC7890.GCModel.Reporting;
using Agilent.Analytical.WS7890.Client;

namespace Agilent.Analytical.GC7890.GCModel
{
    /// <summary>
    /// Configuration and method settings for the auxiliary heater.
    /// </summary>
    public class AuxHeater : GCComponent
    {

        #region Creators

        /// <summary>
        /// The base gets an empty name, and Name is then replaced by the default for this id. Ids 0
        /// to 2 get the three localized aux names.
        /// </summary>
        public AuxHeater(int id, HeaterFixedInfo configFixed, HeaterVariableInfo configVariable)
            : base(id, String.Empty)
		{
            Name = GetDefaultThermalAuxName(id);
            m_fixedConfig = configFixed;
            m_variableConfig = configVariable;
        }

        #endregion

        #region GC Members

        private HeaterVariableInfo m_variableConfig;
        private HeaterFixedInfo m_fixedConfig;
        private AuxThermalZoneMethod m_auxHMethod;
        /// <summary>
        /// Holds the readiness, cryo setpoints and temperature as imported, kept apart from
        /// m_auxHMethod. Driver get and set requests work on this object, so its values survive the
        /// blanking of a hidden heater's method on import.
        /// </summary>
        private AuxThermalZoneMethod m_methReadiness = new AuxThermalZoneMethod();
        public static TraceSource tsGC = new TraceSource("GC7890:", SourceLevels.Verbose);

        #endregion

        #region Factory Methods

        /// <summary>
        /// Ids 0, 1 and 2 map to fixed localized names. Any other id is shown one-based after the
        /// AUX word, so id 5 gives the AUX text followed by " 6".
        /// </summary>
        public static string GetDefaultThermalAuxName(int id)
        {
            string name = string.Empty;
            switch (id)
            {
                case 0: name = u18N.THERMAL_AUX_1; break;
                case 1: name = u18N.THERMAL_AUX_2; break;
                case 2: name = u18N.THERMAL_AUX_3; break;
                default: name = string.Format("{0} {1}", u18N.AUX, (id + 1)); break;
            }
            return name;
        }

        
        #endregion

        #region Properties

        public override string EditorControl
        {
            get { return "Agilent.Analytical.GC7890.GCModel.AuxHeaterMethodControl"; }
        }

        /// <summary>
        /// The method details. The object should be available as properties in the aux.
        /// </summary>
        public AuxThermalZoneMethod MethodAuxT
        {
            get { return m_auxHMethod; }
            set { m_auxHMethod = value; }
        }
        
        /// <summary>
        /// The fixed details. The object should be available as properties in the aux.
        /// </summary>
        public HeaterFixedInfo FixedAuxT
        {
            get { return m_fixedConfig; }
            set { m_fixedConfig = value; }
        }

        /// <summary>
        /// The variable details. The object should be available as properties in the aux.
        /// </summary>
        public HeaterVariableInfo VariableAuxT
        {
            get { return m_variableConfig; }
            set { m_variableConfig = value; }
        }

        public PositionID HeaterType
        {
            get
            {
                // With no variable configuration the type reads as IONTRAP_TRANSFER_LINE. Under
                // the default HideHeater setting, that makes an unconfigured heater hidden.
                if (m_variableConfig == null) return PositionID.IONTRAP_TRANSFER_LINE;
                return m_variableConfig.Type;
            }
        }

        public ThermalZoneID Zone
        {
            get
            {
                // Ids above 2 all fall to CHEMICALTRAP.
                switch (Id)
                {
                    case 0: return ThermalZoneID.ANGLEDRIFTTUBE;
                    case 1: return ThermalZoneID.LOOP1;
                    case 2: return ThermalZoneID.LOOP2;
                    default: return ThermalZoneID.CHEMICALTRAP;
                }
            }
        }

        public bool HideHeater
        {
            get
            {
                // The setting names one heater type, IONTRAP_TRANSFER_LINE when absent, and the
                // match is by enum name ignoring case. A setting of "msd_transfer_line" hides a
                // heater whose type is MSD_TRANSFER_LINE.
                string heaterName = Utility.GetConfigSetting<string>("HideHeater", "IONTRAP_TRANSFER_LINE");
                return String.Equals(heaterName, HeaterType.ToString(), StringComparison.OrdinalIgnoreCase);
            }
        }


        /// <summary>
        /// True if this aux heater should be included in the attached hardware/initial method sync the GC.
        /// </summary>
        public bool AllowRunTimeEvents
        {
            get
            {
                // A hidden heater returns false. Every switch branch returns true, so the result
                // is simply the opposite of HideHeater.
                if (HideHeater) return false;
                switch (HeaterType)
                {
                    case PositionID.THERMAL_AUX_1:
                    case PositionID.THERMAL_AUX_2:
                        return true;
                    default:
                        return true;
                }
            }
        }

        public override bool HasCryo
        {
            get
            {
                // Cryo counts only when all three objects exist, the fixed config names a valve
                // above zero, the cryo type is neither NONE nor UNKNOWN, and the method carries
                // cryo setpoints.
                return FixedAuxT != null && VariableAuxT != null && m_auxHMethod != null
                    && FixedAuxT.CryoValve > 0
                    && VariableAuxT.CryoType != CryoTypeID.NONE && VariableAuxT.CryoType != CryoTypeID.UNKNOWN
                    && m_auxHMethod.CryoSetpoints != null;
            }
        }

        public override string NameAndType
        {
            get { return string.Format("{0} ({1})", Name, GCLists.PositionIds.Display(HeaterType)); }
        }

        /// <summary>
        /// This property comes from V1.9
        /// </summary>
        /// <returns></returns>
        public double MaximumTemperature
        {
            get
            {
                // On firmware 1.9 or later, an explicit MaxTemp in the variable config wins.
                // Otherwise the limit comes from supplier metadata by heater type, or from the
                // extensions for user-defined zones. m_variableConfig must be set before this is
                // read.
                if (theGC.IsFwAtLeastRev(1, 9) && m_variableConfig.MaxTempSpecified)
                    return m_variableConfig.MaxTemp;
                switch (HeaterType)
                {
                    case PositionID.AED_TRANSFER_LINE: return WSMetadata.Supplier.Current.ThermalAuxZones.AEDTransferLine.Maximum;
                    case PositionID.MSD_TRANSFER_LINE: return WSMetadata.Supplier.Current.ThermalAuxZones.MSDTransferLine.Maximum;
                    case PositionID.NICKEL_CATALYST_TUBE: return WSMetadata.Supplier.Current.ThermalAuxZones.NickelCatalystTube.Maximum;
                    case PositionID.USER_DEFINED: return WSMetadata.Extensions.ThermalAuxZones.UserConfigurableMaxTemp;
                    default: return WSMetadata.Supplier.Current.ThermalAuxZones.Other.Maximum;
                }
            }
        }

        public double MinimumTemperature
        {
            get
            {
                // Starts from the general aux minimum. It drops to a cryo minimum only when a cryo
                // type is specified and the method has cryo setpoints; CO2 and N2O each have their
                // own, and other types keep the general value.
                double min = WSMetadata.Supplier.Current.ThermalAuxZones.Other.Minimum;
                if (m_variableConfig.CryoTypeSpecified && m_auxHMethod != null && m_auxHMethod.CryoSetpoints != null)
                {
                    switch (m_variableConfig.CryoType)
                    {
                        case CryoTypeID.CO2: min = WSMetadata.Extensions.ThermalAuxZones.MinimumCO2Cryo; break;
                        case CryoTypeID.N2O: min = WSMetadata.Extensions.ThermalAuxZones.MinimumN2Cryo; break;
                    }
                }
                // The MinAuxTemp setting, given the computed value as its default, has the last
                // word in every case.
                min = Utility.GetConfigSetting<double>("MinAuxTemp", min);
                return min;
            }
        }

        public double MaximumRampRate
        {
            get
            {
                // An explicit MaxRate in the variable config wins. Otherwise user-defined zones
                // and all other types take different extension defaults.
                if (m_variableConfig.MaxRateSpecified)
                    return m_variableConfig.MaxRate;
                switch (HeaterType)
                {
                    case PositionID.USER_DEFINED: return WSMetadata.Extensions.ThermalAuxZones.UserConfigurableMaxRate;

                    default: return WSMetadata.Extensions.ThermalAuxZones.DefaultMaxRate;
                }
            }
        }

        #endregion

        #region Overrides
        
        /// <summary>
        /// Note: Always export
        /// </summary>
        /// <param name="config"></param>
        public override void ExportToContract(GC_Configuration config)
        {
            // Writes straight to slot m_id, so both contract arrays must already hold at least
            // m_id + 1 elements.
            config.Fixed.AuxHeater[m_id] = m_fixedConfig;
            config.Variable.AuxHeater[m_id] = m_variableConfig;
        }
        
        public override void ExportToContract(Method method)
        {
            if (method == null || method.GC == null) return;
            // A missing zone array is created with three slots before this heater's entry is
            // stored.
            if (method.GC.AuxThermalZone == null)
                method.GC.AuxThermalZone = Utility.NewArray<AuxThermalZoneMethod>(3);
            // Ids past the array's end are skipped without writing.
            if (m_id >= method.GC.AuxThermalZone.Length) return;
            method.GC.AuxThermalZone[m_id] = m_auxHMethod;
        }

        public override void ImportFromContract(GC_Configuration config)
        {
            m_fixedConfig = config.Fixed.AuxHeater[m_id];
            m_variableConfig = config.Variable.AuxHeater[m_id];
        }

        public override void ImportFromContract(Method method)
        {
            // As in the export, ids beyond the array are skipped.
            if (method != null && method.GC != null && method.GC.AuxThermalZone != null && m_id < method.GC.AuxThermalZone.Length)
            {
                tsGC.TraceEvent(TraceEventType.Information, 1, "ImportFromContract<method>: Aux Heater");
                m_auxHMethod = method.GC.AuxThermalZone[m_id];
                // The three values are copied into the readiness object before any hiding, so
                // driver requests still see the real temperature and readiness of a hidden heater.
                m_methReadiness.DeterminesReadiness = m_auxHMethod.DeterminesReadiness;
                m_methReadiness.CryoSetpoints = m_auxHMethod.CryoSetpoints;
                m_methReadiness.Temperature = m_auxHMethod.Temperature;
                if (HideHeater)
                {
                    // For a hidden heater the method is forced to determine readiness and loses
                    // its cryo and temperature settings. These changes go to the object now held
                    // as m_auxHMethod.
                    m_auxHMethod.DeterminesReadiness = true;
                    m_auxHMethod.CryoSetpoints = null;
                    m_auxHMethod.Temperature = null;
                }
            }
            else
                tsGC.TraceEvent(TraceEventType.Information, 1, "ImportFromContract<method == null>: Aux Heater");
        }
        
        public double TempAt(double time)
        {
            try
            {
                // The value comes from the GC's ramp evaluation of this heater's temperature
                // program at the given time. A missing method or a null raised inside that
                // evaluation yields 0.
                return theGC.RampValueAt(m_auxHMethod.Temperature, time);
            }
            catch (NullReferenceException)
            {
                return 0;
            }
        }

        public override void ApplyLabels(GCComponent.CPLabel cpLabel)
        {
            // Ids beyond 2 return before the name is touched, and an empty or null label also
            // leaves the current name in place.
            string label = null;
            switch (Id)
            {
                case 0: label = cpLabel.Get(GCComponent.CPF_LABEL_ID.Title_AuxHeat1); break;
                case 1: label = cpLabel.Get(GCComponent.CPF_LABEL_ID.Title_AuxHeat2); break;
                case 2: label = cpLabel.Get(GCComponent.CPF_LABEL_ID.Title_AuxHeat3); break;
                default: return;
            }
            if (!string.IsNullOrEmpty(label)) Name = label;
        }

        public override string ToString()
        {
            // The heater position is appended only when fixed configuration is present.
            return base.ToString() 
                + (m_fixedConfig == null ? string.Empty : " Heater# " + m_fixedConfig.Position.ToString());
        }

        /// <summary>
        /// Override to add the specific Aux heaters for this build.
        /// </summary>
        /// <returns></returns>
        public override GTreeNode<SignalSourceInfo> CreateSignalTree()
        { 
            // Ids outside 0 to 2 keep the THERMAL_AUX_1 module id.
            SignalSourceModuleID id = SignalSourceModuleID.THERMAL_AUX_1;
            switch (Id)
            {
                case 0: id = SignalSourceModuleID.THERMAL_AUX_1; break;
                case 1: id = SignalSourceModuleID.THERMAL_AUX_2; break;
                case 2: id = SignalSourceModuleID.THERMAL_AUX_3; break;
            }
            // On the GC5977 model the node is named by heater type only, through LocationDisplay;
            // on other models it uses the signal module's display name.
            string name = Utility.IsGCModelNumber(Utility.GC78SeriesModelNumber.GC5977)? LocationDisplay(Id) : GCLists.SignalModuleIds.Display(id);
            return GasChromatograph.CreateZoneHeaterTree(name, id, 0);
        }

        #endregion

        #region Driver Support

        /// <summary>
        /// A request must have exactly four parts, with "t" in the third. The second part is a
        /// one-based heater number, so {"x","2","t","setpoint"} is accepted only by the heater with
        /// m_id 1. The first part is not checked.
        /// </summary>
        private bool IsValidRequest(string[] idItems)
        {
            if (idItems.Length != 4) return false;
            if (idItems[2] != "t")
                return false;
            // A hidden heater rejects requests unless the GC reports a hardware item.
            if (HideHeater && !theGC.IsHWItem) return false;
            switch (idItems[1])
            {
                case "1": return m_id == 0;
                case "2": return m_id == 1;
                case "3": return m_id == 2;
                default: return false;
            }
        }

        public double GetDriverItem(string[] idItems)
        {
            try
            {
                // double.MinValue is returned for a rejected request, an unknown item name, or a
                // null readiness temperature. The callers therefore need that value as the "no
                // answer" sentinel.
                if (!IsValidRequest(idItems)) return double.MinValue;
                switch (idItems[3])
                {
                    // State reads as 1 for ON and 0 otherwise, and setpoint is the initial value
                    // of the readiness temperature program.
                    case ("state"): return m_methReadiness.Temperature.State == OnOffState.ON ? 1 : 0;
                    case ("setpoint"): return m_methReadiness.Temperature.InitialValue;
            }
            }
            catch (NullReferenceException)
            {

            }
            return double.MinValue;
        }

        /// <summary>
        /// Only a third part of "type" yields a value, the variable config's type name. A short
        /// array or a missing config leaves the empty string. The same string is returned and
        /// passed out.
        /// </summary>
        public string GetDriverItem(string[] idItems, out string itemValue)
        {
            itemValue = string.Empty;
            try
            {
                switch (idItems[2])
                {
                    case "type": itemValue = m_variableConfig.Type.ToString(); break;
                }
            }
            catch (IndexOutOfRangeException)
            {
            }
            catch (NullReferenceException)
            {
            }
            return itemValue;
        }

        public void SetDriverItem(string[] idItems, double value)
        {
            try
            {
                if (!IsValidRequest(idItems)) return;
                switch (idItems[3])
                {
                    // Any nonzero value switches the heater on, and only exactly 0 switches it
                    // off.
                    case ("state"): m_methReadiness.Temperature.State = value == 0 ? OnOffState.OFF : OnOffState.ON; break;
                    case ("setpoint"): m_methReadiness.Temperature.InitialValue = value; break;
                }
            }
            catch (NullReferenceException) { }
            // A rejected request has returned above; an accepted one, or one that hit a null, makes
            // the method refer to the readiness copy, dropping the hidden-heater overrides made on
            // import.
            m_auxHMethod = m_methReadiness;
        }

        /// <summary>
        /// Gives the localized aux name for ids 0 to 2 and an empty string for any other id.
        /// </summary>
        private string LocationDisplayNoType(int theLocation)
        {
            string location = string.Empty;
            if (theLocation == 0)
                location = u18N.THERMAL_AUX_1;
            else if (theLocation == 1)
                location = u18N.THERMAL_AUX_2;
            else if (theLocation == 2)
                location = u18N.THERMAL_AUX_3;
            return location;
        }

        /// <summary>
        /// Display text for the configured type; needs m_variableConfig to be set.
        /// </summary>
        private string TypeStr { get { return GCLists.PositionIds.Display(m_variableConfig.Type); } }

        /// <summary>
        /// Gives "location (type)", such as the second aux name followed by the type in parentheses
        /// for id 1. On the GC5977 model it gives the type alone.
        /// </summary>
        private string LocationDisplay(int theLocation)
        {
            string location = string.Empty;
            string type = string.Empty;
            if (theLocation == 0)
                location = u18N.THERMAL_AUX_1;
            else if (theLocation == 1)
                location = u18N.THERMAL_AUX_2;
            else if (theLocation == 2)
                location = u18N.THERMAL_AUX_3;
            type = GCLists.PositionIds.Display(m_variableConfig.Type);
            if (Utility.IsGCModelNumber(Utility.GC78SeriesModelNumber.GC5977))
                return string.Format("{0}", type);

            return string.Format("{0} ({1})", location, type);

        }

        private string LocationDisplay()
        {
            return LocationDisplay(m_id);
        }

        #endregion

        #region Reports

        /// <summary>
        /// A structured description of the parameters contained in this object
        /// for use in printing.
        /// </summary>
        public override SectionType ReportParametersX()
        {
            // Nothing is reported when there is no method or the heater is hidden.
            if (m_auxHMethod != null && !HideHeater)
            {
                SectionType section = new SectionType();
                List<ParameterType> parameters = new List<ParameterType>();

                // The section id is one-based, so m_id 1 gives "THERMAL_AUX2".
                section.ID = "THERMAL_AUX" + Convert.ToString(m_id + 1);
                section.Name = LocationDisplay();

                // A null readiness parameter is left out rather than added.
                ParameterType readiness = ReportDeterminesReadinessX(m_auxHMethod.DeterminesReadiness);
                if (readiness != null) parameters.Add(readiness);

                section.Section = new SectionType[] { SectionType.MakeTemperatureSection(m_auxHMethod.Temperature) };
                section.Parameter = parameters.ToArray();
                return section;
            }
            return null;
        }

        /// <summary>
        /// A structured list of changes between the other and this object
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override IEnumerable<AuditTrailEntryType> GetAuditTrail(GCComponent other)
        {
            // Comparisons with a component of another class, or with an aux heater of a different
            // id, fall back to the base implementation.
            if (!(other is AuxHeater))
                return base.GetAuditTrail(other);

            AuxHeater otherH = other as AuxHeater;
            if (m_id != otherH.m_id)
                return base.GetAuditTrail(other);

            List<AuditTrailEntryType> changes = new List<AuditTrailEntryType>();

            // When both sides are hidden, the empty list is returned and not even the type is
            // compared.
            if (HideHeater && otherH.HideHeater) // no visible changes
                return changes;
            string zoneName = LocationDisplayNoType(m_id);
            // The type is compared whenever at least one side is visible, so a heater changing
            // between a hidden and a visible type is recorded.
            GasChromatograph.ListAccumulate(changes,
                AuditTrailEntryType.CompareStringSetpoints(
                    zoneName + " " + u18N.TYPE, TypeStr,
                    otherH.TypeStr));

            // Method settings are compared only when both sides are visible, because a hidden
            // heater's temperature was cleared on import. Both methods must be present here.
            if (!HideHeater &&  !otherH.HideHeater)
            {
                GasChromatograph.ListAccumulate(changes,
                    AuditTrailEntryType.CompareBoolSetpoints(
                        zoneName + " " + u18N.DETERMINES_READINESS, m_auxHMethod.DeterminesReadiness, otherH.m_auxHMethod.DeterminesReadiness));

                GasChromatograph.ListAccumulate(changes,
                    AuditTrailEntryType.CompareOnOffSetpoints(
                        zoneName + " " + u18N.HEATER, m_auxHMethod.Temperature.State, otherH.m_auxHMethod.Temperature.State));

                changes.AddRange(CompareTemperatureRamps(zoneName + " " + u18N.HEATER, m_auxHMethod.Temperature, otherH.m_auxHMethod.Temperature));
            }
            return changes;
        }

        /// <summary>
        /// A textual description of the parameters contained in this object
        /// for use in printing.
        /// </summary>
        public override string ReportParameters()
        {
            StringBuilder sb = new StringBuilder();
            // Gives an empty string for a heater with no method or a hidden one. Otherwise it
            // lists the location, readiness, heater on or off state and temperature ramp, one per
            // line.
            if (m_auxHMethod != null && !HideHeater)
            {
                sb.AppendLine(LocationDisplay());

                ReportDeterminesReadiness(m_auxHMethod.DeterminesReadiness, ref sb);
                sb.AppendLine(FormatOnOffVal(u18N.HEATER, m_auxHMethod.Temperature.State, -1d, null));
                sb.AppendLine(fmtTemperatureRamp(m_auxHMethod.Temperature));
            }
            return sb.ToString();
        }



        #endregion

        #region GC Configuration Reports

        /// <summary>
        /// A structured description of the parameters contained in this object
        /// for use in printing.
        /// </summary>
        public override SectionType GCConfigurationParametersX()
        {
            // Only heaters marked as configured for the GC appear, listed as present.
            if (m_fixedConfig != null && m_fixedConfig.ConfiguredForGC)
            {
                SectionType section = new SectionType();

                // This id uses m_id as it stands, so m_id 1 gives "THERMAL_AUX1", zero-based
                // unlike the one-based id in ReportParametersX.
                section.ID = "THERMAL_AUX" + m_id;
                section.Name = Format_One_Param(LocationDisplay(), u18N.CR_Present, null);

                return section;
            }
            return null;
        }


        /// <summary>
        /// A textual description of the parameters contained in this object
        /// for use in printing.
        /// </summary>
        public override string GCConfigurationParameters()
        {
            StringBuilder sb = new StringBuilder();
            // Same rule as the structured form: empty unless fixed configuration exists and is
            // configured for the GC.
            if (m_fixedConfig != null && m_fixedConfig.ConfiguredForGC)
            {
                sb.AppendLine(Format_One_Param(LocationDisplay(), u18N.CR_Present, null));
            }
            return sb.ToString();
        }

        #endregion

        #region Consistency Checking

        /// <summary>
        /// Checks the GC's configuration, and changes the need based on method configuration.
        /// </summary>
        /// <param name="methConfigF">The method's fixed configuration</param>
        /// <param name="methConfigV">The method's variable configuration</param>
        /// <param name="gcConfigF">The GC's fixed configuration</param>
        /// <param name="gcConfigV">The GC's variable configuration</param>
        /// <returns>Counter of results found: 0 = ok, -1 = GC changes required, 1 = METH changes required, 2 = fatal.</returns>
        public static int CheckConsistency(GC_ConfigurationFixed methConfigF,
            VariableConfiguration methConfigV,
            GC_ConfigurationFixed gcConfigF,
            VariableConfiguration gcConfigV,
            StringBuilder report)
        {
            // Per-heater results are summed into the return value.
            int accumResult = 0;
            // The loop runs over the GC's own aux array, and the method's fixed config is indexed
            // the same way, so it must have at least as many entries.
            for (int i = 0; i < Utility.ArraySize(gcConfigF.AuxHeater); i++)
            {
                int singleResult = 0;
                StringBuilder errorReport = new StringBuilder();
                // Only the ConfiguredForGC flag is compared. A mismatch writes the method and GC
                // values as yes or no and adds GasChromatograph.CantChange to this heater's
                // result.
                if (methConfigF.AuxHeater[i].ConfiguredForGC != gcConfigF.AuxHeater[i].ConfiguredForGC)
                {
                    tsGC.TraceEvent(TraceEventType.Information, 1, "...CheckThermalAuxConsistency, Thermal Aux ConfiguredForGC not consistent");
                    errorReport.AppendLine(String.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, u18N.PRESENT,
                        methConfigF.AuxHeater[i].ConfiguredForGC ? u18N.YES : u18N.NO,
                        gcConfigF.AuxHeater[i].ConfiguredForGC ? u18N.YES : u18N.NO,
                        null));
                    singleResult += GasChromatograph.CantChange;
                }
                // The heater's lines reach the shared report only when its result is positive,
                // under a one-based heading such as the thermal aux words followed by "2" for
                // index 1. Whether a mismatch is reported therefore depends on the sign of
                // CantChange.
                if (singleResult > 0)
                {
                    errorReport.Insert(0, u18N.THERMAL + " " + u18N.AUX + " " + (i + 1).ToString() + System.Environment.NewLine);
                    report.AppendLine(errorReport.ToString());
                }
                accumResult += singleResult;
            }
            return accumResult;
        }
        #endregion
    }
}
