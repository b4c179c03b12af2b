/*
 * Covers the FPD detector family in its single, dual and plus variants, and treats the SingleFPD,
 * DualFPD and FPD_Plus type ids as one detector type. The constructor decides once whether a
 * second signal exists. That flag then drives the extra photomultiplier voltage entries in the
 * text report, the structured report and the audit comparison. The plus variant also reports an
 * emission block line. The second photomultiplier's on/off state is not a separate setpoint: it
 * counts as On only when the method's State equals On2.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Linq;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.GC7890.GCModel.Reporting;
using Agilent.Analytical.GC7890.GCModel.AuditTrail;
using UnitsTypes = Agilent.Analytical.UIShared.UnitsTypes;

namespace Agilent.Analytical.GC7890.GCModel
{
    public class FPDetector : GCDetector
    {
        private bool m_isDual; // true iff there is a second signal
        #region CConstructor
        //==========================================================================
        // create a Detector from existing configuration
        //==========================================================================
        public FPDetector(int id, GC_ConfigurationFixedDetector fixedConfig, VariableConfigurationDetector variableConfig)
           : base(id, fixedConfig, variableConfig)
        {
            // Both of the first two signals must be configured for the GC. For example, a single
            // signal, or two signals with only the first configured, gives a non-dual detector.
            // The length check comes first, so Signal[1] is never read from a one-element array.
            m_isDual = fixedConfig.Signal.Length >= 2 && fixedConfig.Signal[0].ConfiguredForGC && fixedConfig.Signal[1].ConfiguredForGC;
            if (IsDual)
            {
                // Only a dual detector gets a second-signal label, taken from the display name of
                // its type.
                LabelSignal2 = GCLists.DeviceTypeIds.Display(m_type);
            }
        }
        #endregion

        // datum pair 2nd signal?
        public bool IsDual { get { return m_isDual; } }

        public bool IsPlus { get { return this.TypeId == DeviceTypeID.FPD_Plus; } }

        /// <summary>
        /// The answer depends only on the other detector's type id, not on which FPD variant this
        /// one is. So a SingleFPD and an FPD_Plus count as the same type, and null gives false.
        /// </summary>
        public override bool IsSameDetectorType(GCDetector otherDetector)
        {
            if (otherDetector == null)
            {
                return false;
            }

            switch (otherDetector.TypeId)
            {
                case DeviceTypeID.SingleFPD:
                case DeviceTypeID.DualFPD:
                case DeviceTypeID.FPD_Plus:
                    return true;
                default:
                    return false;

            }
        }

        public override string EditorControl { get { return "Agilent.Analytical.GC7890.GCModel.FPDMethodControl"; } }

        public override void ExportToContract(GC_Configuration config)
        {
            base.ExportToContract(config);
        }
        
        public override void ExportToContract(Method method)
        {
            base.ExportToContract(method);
        }

        public override void ImportFromContract(GC_Configuration config)
        {
            base.ImportFromContract(config);
        }

        public override void ImportFromContract(Method method)
        {
            base.ImportFromContract(method);
        }

        public override string ToString()
        {
            return String.Concat(base.ToString(), " LitOffset: ", this.m_variableConfig.LitOffset);
        }

        #region Reporting
        public override string GCConfigurationParameters()
        {
            StringBuilder sb = new StringBuilder(base.GCConfigurationParameters());
            sb.AppendLine(String.Format(u18N.FMT_VAL, u18N.LIT_OFFSET, m_variableConfig.LitOffset, u18N.PICOAMPS));
            return sb.ToString();
        }

        /// <summary>
        /// A base section without a parameter array ends up with an empty array and no LIT_OFFSET
        /// entry. A null section is returned as is.
        /// </summary>
        public override SectionType GCConfigurationParametersX()
        {
            SectionType section = base.GCConfigurationParametersX();
            if (section != null)
            {
                List<ParameterType> parameters = new List<ParameterType>();
                if (section.Parameter != null)
                {
                    parameters.AddRange(section.Parameter);
                    parameters.Add(new ParameterType("LIT_OFFSET", u18N.PICOAMPS, m_variableConfig.LitOffset.ToString()));
                }
                section.Parameter = parameters.ToArray();
            }
            return section;
        }

        /// <summary>
        /// For FPD_Plus, the emission block line comes before the base parameters. It combines the
        /// Heater on/off state with Temperature2 in units C.
        /// </summary>
        public override string MoreDetectorParams()
        {
            StringBuilder report = new StringBuilder();
            if (IsPlus)
            {
                report.AppendLine(FormatOnOffValEx(u18N.FPD_EMISSION_BLOCK, m_method.Setpoints.Heater, m_method.Setpoints.Temperature2, UnitsTypes.C, true));
            }
            report.Append(base.MoreDetectorParams());
            report.AppendLine(FormatOnOffVal(u18N.FLAME, m_method.Setpoints.Flame));
            report.AppendLine(FormatOnOffVal(u18N.PHOTO_MULT_HV, m_method.Setpoints.Electronics));
            // The second photomultiplier line is labelled by appending " 2" to the first one's
            // label.
            if (m_isDual)
            {
                report.AppendLine(FormatOnOffVal(
                    u18N.PHOTO_MULT_HV + " 2", 
                    m_method.Setpoints.State == DetectorMethodSetpointsState.On2 ? OnOffState.On : OnOffState.Off));
            }
            return report.ToString();
        }

        public override ParameterType[] MoreDetectorParamsX()
        {
            List<ParameterType> runTimeParams = new List<ParameterType>();
            runTimeParams.AddRange(base.MoreDetectorParamsX());
            runTimeParams.Add(ParameterType.ParameterOnOff("FLAME", m_method.Setpoints.Flame));
            runTimeParams.Add(ParameterType.ParameterOnOff("PHOTO_MULT_HV", m_method.Setpoints.Electronics));
            if (m_isDual)
            {
                // The PHOTO_MULT_HV key is reused here. Both ID and Name then get the " 2" suffix,
                // so this entry differs from the first photomultiplier entry added above.
                ParameterType param = ParameterType.ParameterOnOff(
                    "PHOTO_MULT_HV", m_method.Setpoints.State == DetectorMethodSetpointsState.On2 ? OnOffState.On : OnOffState.Off);
                param.ID += " 2";
                param.Name += " 2";
                runTimeParams.Add(param);
            }
            
            return runTimeParams.ToArray();
        }

        public override IEnumerable<AuditTrailEntryType> CompareMoreDetectorParams(GCDetector o)
        {
            List<AuditTrailEntryType> entries = new List<AuditTrailEntryType>();
            // Returns an empty list, base entries included, unless o is also an FPDetector.
            if (o is FPDetector)
            {
                entries.AddRange(base.CompareMoreDetectorParams(o));
                FPDetector fpd = o as FPDetector;
                GasChromatograph.ListAccumulate(entries, AuditTrailEntryType.CompareOnOffSetpoints(NameX() + " " + u18N.FLAME, m_method.Setpoints.Flame, fpd.m_method.Setpoints.Flame));
                GasChromatograph.ListAccumulate(entries, AuditTrailEntryType.CompareOnOffSetpoints(NameX() + " " + u18N.PHOTO_MULT_HV, m_method.Setpoints.Electronics, fpd.m_method.Setpoints.Electronics));
                // Second-signal handling covers the dual combinations. When both are dual, the
                // derived states are compared. When only this one is dual, a Deleted entry is
                // recorded. When only o is dual, an Added entry carries o's derived On or Off.
                // When neither is dual, nothing is added.
                if (m_isDual && fpd.m_isDual)
                {
                    GasChromatograph.ListAccumulate(
                        entries, 
                        AuditTrailEntryType.CompareOnOffSetpoints(
                            NameX() + " " + u18N.PHOTO_MULT_HV + " 2",
                            m_method.Setpoints.State == DetectorMethodSetpointsState.On2 ? OnOffState.On : OnOffState.Off,
                            fpd.m_method.Setpoints.State == DetectorMethodSetpointsState.On2 ? OnOffState.On : OnOffState.Off));
                }
                if (m_isDual && !fpd.m_isDual)
                {
                    entries.Add(new AuditTrailEntryType(OperationEnum.Deleted, string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, NameX() + " " + u18N.PHOTO_MULT_HV + " 2")));
                }
                if (!m_isDual && fpd.m_isDual)
                {
                    entries.Add(new AuditTrailEntryType(OperationEnum.Added, 
                        string.Format(
                            u18N.FMT_AUDIT_TRAIL_ADDED, 
                            NameX() + " " + u18N.PHOTO_MULT_HV + " 2", 
                            fpd.m_method.Setpoints.State == DetectorMethodSetpointsState.On2 ? u18N.ON : u18N.OFF)));
                }
            }
            return entries;
        }
        #endregion
        
    }
}
