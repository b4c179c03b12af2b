/*
 * Models a detector whose reported and audited setpoints add an electrometer on/off state to what
 * the GCDetector base supplies. Contract import and export and ToString pass straight through to
 * the base, so only the reporting members differ. Base detector parameters are pulled in only when
 * HasEPC is true, and the electrometer entry always follows them, so the text report and the
 * structured parameter list both end with it.
 */
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Linq;

using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.GC7890.GCModel.Reporting;
using Agilent.Analytical.GC7890.GCModel.AuditTrail;

namespace Agilent.Analytical.GC7890.GCModel
{
    public class CPDetector : GCDetector
    {
        #region CConstructor
        //==========================================================================
        // create a Detector from existing configuration
        //==========================================================================
        public CPDetector(int id, GC_ConfigurationFixedDetector fixedConfig, VariableConfigurationDetector variableConfig)
            : base(id, fixedConfig, variableConfig)
        {

        }
        #endregion

        public override string EditorControl { get { return "Agilent.Analytical.GC7890.GCModel.CPDetMethodControl"; } }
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

        public override bool IsCPDet
        {
            get
            {
                return true;
            }
        }

        #region Reporting
        /// <summary>
        /// Without EPC the builder starts empty, so the text holds only the electrometer line. With
        /// EPC, the base detector text comes first.
        /// </summary>
        public override string MoreDetectorParams()
        {
            StringBuilder report;
            if (HasEPC)
            {
                report = new StringBuilder(base.MoreDetectorParams());
            }
            else
            {
                report = new StringBuilder();
            }
            
            report.AppendLine(FormatOnOffVal(u18N.ELECTROMETER, m_method.Setpoints.Electronics));
            return report.ToString();
        }

        /// <summary>
        /// Mirrors MoreDetectorParams as structured parameters in the same order: base parameters
        /// when HasEPC is true, then the ELECTROMETER on/off value.
        /// </summary>
        public override ParameterType[] MoreDetectorParamsX()
        {
            List<ParameterType> runTimeParams = new List<ParameterType>();
            if (HasEPC)
            {
                runTimeParams.AddRange(base.MoreDetectorParamsX());
            }
            runTimeParams.Add(ParameterType.ParameterOnOff("ELECTROMETER", m_method.Setpoints.Electronics));

            return runTimeParams.ToArray();
        }

        /// <summary>
        /// Base entries depend only on this detector's HasEPC. When o is some other detector type,
        /// the result can still hold base entries but never an electrometer comparison. With no EPC
        /// and a non-CP detector, the list is empty.
        /// </summary>
        public override IEnumerable<AuditTrailEntryType> CompareMoreDetectorParams(GCDetector o)
        {
            List<AuditTrailEntryType> entries = new List<AuditTrailEntryType>();
            if (HasEPC)
            {
                entries.AddRange(base.CompareMoreDetectorParams(o));
            }
            if (o is CPDetector)
            {
                CPDetector cpd = o as CPDetector;
                GasChromatograph.ListAccumulate(entries, AuditTrailEntryType.CompareOnOffSetpoints(NameX() + " " + u18N.ELECTROMETER, m_method.Setpoints.Electronics, cpd.m_method.Setpoints.Electronics));
            }
            return entries;
        }
        #endregion

    }
}
