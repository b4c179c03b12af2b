/*
 * Describes a nitrogen-phosphorus style detector on top of GCDetector. It adds one bead on/off
 * setpoint, read from the method's Flame setpoint, to the text, audit and report output. It also
 * adds four optional bead options from the variable configuration: maximum bead voltage, BLOS
 * bead, dry bead and auto adjust. Importing a method sets the four Specified flags from a firmware
 * revision check. Those flags then decide whether ToString, the configuration text and the report
 * section show each option, while the audit comparison compares all four without looking at the
 * flags.
 */
namespace Agilent.Analytical.GC7890.GCModel
{
    #region NameSpaces — Microsoft / ObjectPal

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    #endregion

    #region NameSpaces — Agilent

    using GC = Agilent.Analytical.WS7890.Client;

    using Agilent.Analytical.GC7890.GCModel.AuditTrail;
    using Agilent.Analytical.UIShared;

    #endregion
    public class NPDetector : GCDetector
    {
        /// <summary>
        /// Passes everything to the base constructor and adds no state of its own.
        /// </summary>
        public NPDetector(int id, GC.GC_ConfigurationFixedDetector fixedConfig, GC.VariableConfigurationDetector variableConfig) : base(id, fixedConfig, variableConfig) { }

        /// <summary>
        /// Returns the editor control's fully qualified type name as a string, not a control
        /// instance.
        /// </summary>
        public override string EditorControl { get { return "Agilent.Analytical.GC7890.GCModel.NPDMethodControl"; } }

        #region ExportToContract

        /// <summary>
        /// These three overrides add no behaviour and only forward to the base export or import.
        /// </summary>
        public override void ExportToContract(GC.GC_Configuration config)
        {
            base.ExportToContract(config);
        }

        public override void ExportToContract(GC.Method method)
        {
            base.ExportToContract(method);
        }

        #endregion

        #region ImportFromContract

        public override void ImportFromContract(GC.GC_Configuration config)
        {
            base.ImportFromContract(config);
        }

        /// <summary>
        /// Runs the base import first and then overwrites the four Specified flags. Their final
        /// values therefore come only from the firmware check, whatever the base import left in
        /// them.
        /// </summary>
        public override void ImportFromContract(GC.Method method)
        {
            base.ImportFromContract(method);
            // A single value feeds all four flags, so the optional bead options are always shown
            // or hidden together. The arguments 1 and 9 go to IsFwAtLeastRev as they stand.
            var present = theGC.IsFwAtLeastRev(1, 9);
            m_variableConfig.AutoAdjustSpecified = present;
            m_variableConfig.BlosBeadSpecified = present;
            m_variableConfig.DryBeadSpecified = present;
            m_variableConfig.MaxBeadVoltageSpecified = present;
		}

        #endregion

        public override string ToString()
        {
            // BeadVoltage and LitOffset (labelled AdjustOffset) always appear. Each optional field
            // follows with its own newline and tab only when its Specified flag is true. For
            // example, with all flags false the text ends at the AdjustOffset line.
            return base.ToString() + string.Format("\n\tBeadVoltage: {0}\n\tAdjustOffset: {1}", m_variableConfig.BeadVoltage, m_variableConfig.LitOffset) +
                (m_variableConfig.MaxBeadVoltageSpecified ? string.Format("\n\tMaxBeadVoltage: {0}", m_variableConfig.MaxBeadVoltage) : string.Empty) +
                (m_variableConfig.BlosBeadSpecified ? string.Format("\n\tBlosBead: {0}", m_variableConfig.BlosBead) : string.Empty) +
                (m_variableConfig.DryBeadSpecified ? string.Format("\n\tDryBead: {0}", m_variableConfig.DryBead) : string.Empty) +
                (m_variableConfig.AutoAdjustSpecified ? string.Format("\n\tAutoAdjust: {0}", m_variableConfig.AutoAdjust) : string.Empty);
        }

        public override string MoreDetectorParams()
        {
            var strResult = new StringBuilder(base.MoreDetectorParams());
            // The bead line reads the method's Flame setpoint. The -1 and null are passed to
            // FormatOnOffVal unchanged.
            strResult.AppendLine(GCComponent.FormatOnOffVal(u18N.BEAD, m_method.Setpoints.Flame, -1, null));
            return strResult.ToString();
        }

        public override IEnumerable<AuditTrailEntryType> CompareMoreDetectorParams(GCDetector o)
        {
            var entries = new List<AuditTrailEntryType>();
            // When the other detector is not an NPDetector, an empty list is returned and even the
            // base comparison is left out. Otherwise the entries come in this order: base entries,
            // bead on/off, then the bead options.
            if (o is NPDetector)
            {
                entries.AddRange(base.CompareMoreDetectorParams(o));
                var other = o as NPDetector;
                GasChromatograph.ListAccumulate(entries, AuditTrailEntryType.CompareOnOffSetpoints(this.NameX() + " " + u18N.BEAD, m_method.Setpoints.Flame, other.m_method.Setpoints.Flame));
                entries.AddRange(this.CompareNPDSoftConfigParameters(other));
            }
            return entries;
        }

        public override Reporting.ParameterType[] MoreDetectorParamsX()
        {
            var detParams = new List<Reporting.ParameterType>();
            detParams.AddRange(base.MoreDetectorParamsX());
            // This is the report counterpart of MoreDetectorParams: base parameters followed by
            // the same bead on/off entry.
            detParams.Add(Reporting.ParameterType.ParameterOnOff(u18N.BEAD, m_method.Setpoints.Flame, -1));
            return detParams.ToArray();
        }

        /// <summary>
        /// Only those bead options whose Specified flag is set.
        /// </summary>
        private Reporting.ParameterType[] NPDSoftConfigParametersX()
        {
            // A null variable configuration gives an empty array. Otherwise the options are added
            // in a fixed order: voltage, BLOS, dry, auto adjust.
            var param = new List<Reporting.ParameterType>();

            if (m_variableConfig != null)
            {
                if (m_variableConfig.MaxBeadVoltageSpecified)
                {
                    var qpInfo = new QPInfo();
                    // The voltage is formatted through QPInfo with the IonChamberVoltage field, a
                    // 0.001 display multiplier and volts as units. The same setup appears in the
                    // audit and text paths.
                    qpInfo.SetupField(UnitsTypes.IonChamberVoltage);

                    qpInfo.DisplayMultiplier = 0.001;
                    qpInfo.DisplayUnits = u18N.VOLTS;
                    // Max Bead Voltage = ### V
                    param.Add(new Reporting.ParameterType("MAXIMUM_BEAD_VOLTAGE", u18N.VOLTS, qpInfo.FormatDisplay(m_variableConfig.MaxBeadVoltage, false)));
                }

                if (m_variableConfig.BlosBeadSpecified)
                {
                    // BLOS Bead = $
                    param.Add(new Reporting.ParameterType("BLOS_BEAD", null, m_variableConfig.BlosBead ? u18N.YES : u18N.NO));
                }

                if (m_variableConfig.DryBeadSpecified)
                {
                    // Dry Bead = $
                    param.Add(new Reporting.ParameterType("DRY_BEAD", null, m_variableConfig.DryBead ? u18N.YES : u18N.NO));
                }

                if (m_variableConfig.AutoAdjustSpecified)
                {
                    // Auto Adjust = $
                    param.Add(new Reporting.ParameterType("AUTO_ADJUST_BEAD", null, m_variableConfig.AutoAdjust ? u18N.YES : u18N.NO));
                }
            }
            return param.ToArray();
        }

        /// <summary>
        /// Unlike the report and text paths, this compares all four bead options whatever their
        /// Specified flags say. It only checks that this detector's variable configuration is
        /// non-null.
        /// </summary>
        private IEnumerable<AuditTrailEntryType> CompareNPDSoftConfigParameters(NPDetector other)
        {
            var entries = new List<AuditTrailEntryType>();
            if (m_variableConfig != null)
            {
                var qpInfo = new QPInfo();
                qpInfo.SetupField(UnitsTypes.IonChamberVoltage);

                qpInfo.DisplayMultiplier = 0.001;
                qpInfo.DisplayUnits = u18N.VOLTS;
                // Max Bead Voltage (V)		0		500
                GasChromatograph.ListAccumulate(entries, AuditTrailEntryType.CompareStringSetpoints(this.NameX() + " " + u18N.MAXIMUM_BEAD_VOLTAGE, qpInfo.FormatDisplay(m_variableConfig.MaxBeadVoltage, true), qpInfo.FormatDisplay(other.m_variableConfig.MaxBeadVoltage, true)));

                // BLOS Bead                      No           Yes
                GasChromatograph.ListAccumulate(entries, AuditTrailEntryType.CompareBoolSetpoints(this.NameX() + " " + u18N.BLOS_BEAD, m_variableConfig.BlosBead, other.m_variableConfig.BlosBead));
                // Dry  Bead                      No           Yes
                GasChromatograph.ListAccumulate(entries, AuditTrailEntryType.CompareBoolSetpoints(this.NameX() + " " + u18N.DRY_BEAD, m_variableConfig.DryBead, other.m_variableConfig.DryBead));

                // Auto Adjust                     No           No
                GasChromatograph.ListAccumulate(entries, AuditTrailEntryType.CompareBoolSetpoints(this.NameX() + " " + u18N.AUTO_ADJUST_BEAD, m_variableConfig.AutoAdjust, other.m_variableConfig.AutoAdjust));
            }

            return entries;
        }




        /// <summary>
        /// Appends the bead options to the base configuration section. A null section is returned
        /// unchanged.
        /// </summary>
        public override Reporting.SectionType GCConfigurationParametersX()
        {
            var section = base.GCConfigurationParametersX();

            if (section != null)
            {
                var param = new List<Reporting.ParameterType>();
                // If the base section has no Parameter array, it ends up with an empty array and
                // no bead options are added.
                if (section.Parameter != null)
                {
                    param.AddRange(section.Parameter);
                    param.AddRange(NPDSoftConfigParametersX());
                }
                section.Parameter = param.ToArray();
            }

            return section;
        }

        public override string GCConfigurationParameters()
        {
            // Returns the base configuration text followed by the bead options.
            return NPDSoftConfigParameters();
        }
        /// <summary>
        /// Builds the text form: the base configuration text, then one line per bead option whose
        /// Specified flag is set, in the same order as the report.
        /// </summary>
        private string NPDSoftConfigParameters()
        {
            var sb = new StringBuilder();
            sb.Append(base.GCConfigurationParameters());
            if (m_variableConfig != null)
            {
                // Any exception while formatting the options is swallowed. The result then holds
                // the base text plus whatever lines were appended before the failure.
                try
                {
                    if (m_variableConfig.MaxBeadVoltageSpecified)
                    {
                        var qpInfo = new QPInfo();
                        qpInfo.SetupField(UnitsTypes.IonChamberVoltage);

                        qpInfo.DisplayMultiplier = 0.001;
                        qpInfo.DisplayUnits = u18N.VOLTS;
                        // Uses the same QPInfo setup as the report, but passes true as
                        // FormatDisplay's second argument where the report passes false.
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.MAXIMUM_BEAD_VOLTAGE, qpInfo.FormatDisplay(m_variableConfig.MaxBeadVoltage, true), null));
                    }

                    if (m_variableConfig.BlosBeadSpecified)
                    {
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.BLOS_BEAD, m_variableConfig.BlosBead ? u18N.YES : u18N.NO, null));
                    }

                    if (m_variableConfig.DryBeadSpecified)
                    {
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.DRY_BEAD, m_variableConfig.DryBead ? u18N.YES : u18N.NO, null));
                    }

                    if (m_variableConfig.AutoAdjustSpecified)
                    {
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.AUTO_ADJUST_BEAD, m_variableConfig.AutoAdjust ? u18N.YES : u18N.NO, null));
                    }
                }
                catch { }
            }
            return sb.ToString();
        }
    }
}
