/*
 * Describes a detector that reports neither fuel nor utility gas. Its extra reported setpoints are
 * the makeup flow and the electrometer on/off state. Contract import, export and ToString pass
 * through to GCDetector unchanged. The text report, the structured report and the audit comparison
 * each build their list from scratch instead of starting from the base MoreDetectorParams family.
 */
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
    public class ECDetector : GCDetector
    {
        #region CConstructor
        //==========================================================================
        // create a Detector from existing configuration
        //==========================================================================
        public ECDetector(int id, GC_ConfigurationFixedDetector fixedConfig, VariableConfigurationDetector variableConfig)
            : base(id, fixedConfig, variableConfig)
        {

        }
        #endregion

        public override string EditorControl { get { return "Agilent.Analytical.GC7890.GCModel.ECDMethodControl"; } }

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

        /// <summary>
        /// Fixed at false, as HasUtility below is, whatever the configuration holds.
        /// </summary>
        public override bool HasFuel
        {
            get
            {
                return false;
            }
        }

        public override bool HasUtility
        {
            get
            {
                return false;
            }
        }

        #region Reporting
        /// <summary>
        /// Makeup flow text comes first, then the electrometer line. That line goes through
        /// FormatOnOffValEx with the extra arguments -1, no units and false, rather than the plain
        /// FormatOnOffVal used by the other detectors here.
        /// </summary>
        public override string MoreDetectorParams()
        {
            StringBuilder report = new StringBuilder();
            report.Append(ReportMakeupFlow());
            report.AppendLine(FormatOnOffValEx(u18N.ELECTROMETER, m_method.Setpoints.Electronics, -1d, UnitsTypes.None, false));
            return report.ToString();
        }

        public override ParameterType[] MoreDetectorParamsX()
        {
            List<ParameterType> runTimeParams = new List<ParameterType>();
            runTimeParams.AddRange(ReportMakeupFlowX());
            runTimeParams.Add(ParameterType.ParameterOnOff("ELECTROMETER", m_method.Setpoints.Electronics));

            return runTimeParams.ToArray();
        }

        /// <summary>
        /// Returns an empty list unless o is also an ECDetector. In that case the makeup flow and
        /// carrier flow correction comparisons are added before the electrometer comparison. The
        /// two flow comparisons receive o itself, while the electrometer state is read from the
        /// cast ecd.
        /// </summary>
        public override IEnumerable<AuditTrailEntryType> CompareMoreDetectorParams(GCDetector o)
        {
            List<AuditTrailEntryType> entries = new List<AuditTrailEntryType>();
            if (o is ECDetector)
            {
                ECDetector ecd = o as ECDetector;
                entries.AddRange(CompareMakeupFlow(o));
                entries.AddRange(CompareCarrierFlowCorrection(o));
                GasChromatograph.ListAccumulate(entries, AuditTrailEntryType.CompareOnOffSetpoints(NameX() + " " + u18N.ELECTROMETER, m_method.Setpoints.Electronics, ecd.m_method.Setpoints.Electronics));
            }
            return entries;
        }
        #endregion

    }
}
