using System.Collections.Generic;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.UIShared;
using Agilent.Analytical.GC7890.GCModel.Reporting;
using Agilent.Analytical.GC7890.GCModel.AuditTrail;

namespace Agilent.Analytical.GC7890.GCModel
{
    /// <summary>
    /// represents the AIB detector in a running series
    /// </summary>
    public class AIBDetector : GCDetector
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="id">used to identify this aib</param>
        /// <param name="fixedConfig">fixed configuration of this aib</param>
        /// <param name="variableConfig">rt config is HW specific is done later</param>
        public AIBDetector(int id, GC_ConfigurationFixedDetector fixedConfig, VariableConfigurationDetector variableConfig)
            : base(id, fixedConfig, variableConfig)
        {
        }

        /// <summary>
        /// control to edit aib params
        /// </summary>
        public override string EditorControl
        {
            get { return "Agilent.Analytical.GC7890.GCModel.AIBMethodControl"; }
        }

        /// <summary>
        /// build GC_Configuration
        /// </summary>
        /// <param name="config">config being built</param>
        public override void ExportToContract(GC_Configuration config)
        {
            base.ExportToContract(config);
        }

        /// <summary>
        /// build a Method from GCDetector
        /// </summary>
        /// <param name="method">method to be built</param>
        public override void ExportToContract(Method method)
        {
            base.ExportToContract(method);
        }

        /// <summary>
        /// build GCDetector from contract
        /// </summary>
        /// <param name="config">config being read</param>
        public override void ImportFromContract(GC_Configuration config)
        {
            base.ImportFromContract(config);
        }

        /// <summary>
        /// build GCDetector from Method
        /// </summary>
        /// <param name="method">method containing detector parameters</param>
        public override void ImportFromContract(Method method)
        {
            base.ImportFromContract(method);
        }

        /// <summary>
        /// description of the detector
        /// </summary>
        /// <returns>base detector description</returns>
        public override string ToString()
        {
            return base.ToString();
        }

        /// <summary>
        /// reports electromter in addition to heat-bead
        /// </summary>
        /// <returns>segment of report</returns>
        public override string MoreDetectorParams()
        {
            // The -1.0 value is passed as the numeric part of an on/off parameter, so only the
            // electrometer state carries meaning here.
            return FormatOnOffVal(u18N.ELECTROMETER, m_method.Setpoints.Electronics, -1.0, null);
        }

        /// <summary>
        /// adds electronics params to compare
        /// </summary>
        /// <param name="o">object to compare with</param>
        /// <returns>comparison</returns>
        public override IEnumerable<AuditTrailEntryType> CompareMoreDetectorParams(GCDetector o)
        {
            var entries = new List<AuditTrailEntryType>();
            // Only another AIB detector is compared; any other detector type yields an empty list
            // rather than an error.
            if (o is AIBDetector)
            {
                AIBDetector aib = o as AIBDetector;
                GasChromatograph.ListAccumulate(entries, AuditTrailEntryType.CompareOnOffSetpoints(
                    NameX() + " " + u18N.ELECTROMETER, 
                    m_method.Setpoints.Electronics, 
                    aib.m_method.Setpoints.Electronics));
            }
            return entries;        
        }

        /// <summary>
        /// get a list of report parameters
        /// </summary>
        /// <returns>report parameters</returns>
        public override ParameterType[] MoreDetectorParamsX()
        {
            // ID "ELECTROMETER" is the report key; the -1.0 value with no units mirrors the text
            // report, where only on/off is reported.
            return new ParameterType[] { ParameterType.ParameterOnOff(
                "ELECTROMETER", 
                m_method.Setpoints.Electronics,
                -1.0, 
                UnitsTypes.None) };
        }
    }    
}
