/*
 * Represents a detector with a flame and an electrometer. It adds the configured lit offset to
 * configuration reports, and the flame and electrometer on/off states to method reports and audit
 * comparisons. Contract import, export and ToString are handed to GCDetector unchanged. Every
 * reporting override starts from the base result and appends its own items after it, so the base
 * parameters stay at the top.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Linq;

using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.GC7890.GCModel.Reporting;
using Agilent.Analytical.GC7890.GCModel.AuditTrail;

namespace Agilent.Analytical.GC7890.GCModel
{
    public class FIDetector : GCDetector
    {
        #region CConstructor
        //==========================================================================
        // create a Detector from existing configuration
        //==========================================================================
        public FIDetector(int id, GC_ConfigurationFixedDetector fixedConfig, VariableConfigurationDetector variableConfig)
           : base(id, fixedConfig, variableConfig)
        {
        }
        #endregion

        public override string EditorControl{ get { return "Agilent.Analytical.GC7890.GCModel.FIDMethodControl"; } }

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
            return base.ToString();
        }

        #region Reporting
        /// <summary>
        /// The lit offset comes from the variable configuration and is printed in picoamps through
        /// the FMT_VAL pattern, after the base configuration lines.
        /// </summary>
        public override string GCConfigurationParameters()
        {
            StringBuilder sb = new StringBuilder(base.GCConfigurationParameters());
            sb.AppendLine(String.Format(u18N.FMT_VAL, u18N.LIT_OFFSET, m_variableConfig.LitOffset, u18N.PICOAMPS));
            return sb.ToString();
        }

        /// <summary>
        /// A null base section is passed through. If the base section has no parameter array, the
        /// section ends up with an empty array and no LIT_OFFSET entry. Otherwise the base
        /// parameters are copied and LIT_OFFSET, in picoamps, is appended as the last one.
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
                    parameters.Add(new ParameterType("LIT_OFFSET", u18N.PICOAMPS, this.m_variableConfig.LitOffset.ToString()));
                }
                section.Parameter = parameters.ToArray();
            }
            return section;
        }

        /// <summary>
        /// Flame precedes electrometer here and in MoreDetectorParamsX, so the text and structured
        /// reports list the two states in the same order after the base parameters.
        /// </summary>
        public override string MoreDetectorParams()
        {
            StringBuilder report = new StringBuilder(base.MoreDetectorParams());
            report.AppendLine(FormatOnOffVal(u18N.FLAME, m_method.Setpoints.Flame));
            report.AppendLine(FormatOnOffVal(u18N.ELECTROMETER, m_method.Setpoints.Electronics));
            return report.ToString();
        }

        public override ParameterType[] MoreDetectorParamsX()
        {
            List<ParameterType> runTimeParams = new List<ParameterType>();
            runTimeParams.AddRange(base.MoreDetectorParamsX());
            runTimeParams.Add(ParameterType.ParameterOnOff("FLAME", m_method.Setpoints.Flame));
            runTimeParams.Add(ParameterType.ParameterOnOff("ELECTROMETER", m_method.Setpoints.Electronics));
            
            return runTimeParams.ToArray();
        }

        /// <summary>
        /// Nothing is compared, not even the base parameters, unless o is also an FIDetector. In
        /// that case base entries come first, followed by the flame and electrometer comparisons
        /// labelled with this detector's NameX.
        /// </summary>
        public override IEnumerable<AuditTrailEntryType> CompareMoreDetectorParams(GCDetector o)
        {
            List<AuditTrailEntryType> entries = new List<AuditTrailEntryType>();
            if (o is FIDetector)
            {
                entries.AddRange(base.CompareMoreDetectorParams(o));
                FIDetector fid = o as FIDetector;
                GasChromatograph.ListAccumulate(entries, AuditTrailEntryType.CompareOnOffSetpoints(NameX() + " " + u18N.FLAME, m_method.Setpoints.Flame, fid.m_method.Setpoints.Flame));
                GasChromatograph.ListAccumulate(entries, AuditTrailEntryType.CompareOnOffSetpoints(NameX() + " " + u18N.ELECTROMETER, m_method.Setpoints.Electronics, fid.m_method.Setpoints.Electronics));
            }
            return entries;
        }
        #endregion

    }
}
