using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Agilent.Analytical.UIShared;
using Agilent.Analytical.GC7890.GCModel.AuditTrail;
using Agilent.Analytical.GC7890.GCModel.Reporting;
using Agilent.Analytical.WS7890.Client;
using WSMetadata.Extensions;
using WSConfig = Agilent.Analytical.WS7890.Client.GC_ConfigurationFixedInlet;

namespace Agilent.Analytical.GC7890.GCModel
{
    /// <summary>
    /// Split/splitless inlet model. It adds splitter parameters to the audit trail and reports of
    /// the base inlet, and allows inlet flow on every channel.
    /// </summary>
    public class SplitSplitlessZenInlet : GCInlet
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="fixedConfig"></param>
        /// <param name="variableConfig"></param>
        public SplitSplitlessZenInlet(int id, WSConfig fixedConfig, GC_InletInfo variableConfig) : base(id, fixedConfig, variableConfig) {}

        /// <summary>
        /// The inlet accepts inlet flow on every channel.
        /// </summary>
        /// <param name="channel"></param>
        /// <returns></returns>
        public override bool AcceptsInFlow(int channel)
        {
            return true;
        }

        /// <summary>
        /// Channel-independent inlet metadata definition type.
        /// </summary>
        /// <returns></returns>
        public override InletMetadataType Metadata()
        {
            return Inlet.SSZ;
        }

        /// <summary>
        /// Provides the editor control type string.
        /// </summary>
        /// <returns></returns>
        public override string EditorControl
        {
            get { return "Agilent.Analytical.GC7890.GCModel.SSIZMethodControl"; }
        }

        /// <summary>
        /// Export inlet definition to a contract GC_Configuration definition
        /// </summary>
        /// <param name="config"></param>
        public override void ExportToContract(GC_Configuration config)
        {
            base.ExportToContract(config);
        }

        /// <summary>
        /// Export the inlet method configuration to a contract Method
        /// </summary>
        /// <param name="method"></param>
        public override void ExportToContract(Method method)
        {
            base.ExportToContract(method);
        }

        /// <summary>
        /// Import inlet definition from a contract GC_Configuration object
        /// </summary>
        /// <param name="config"></param>
        public override void ImportFromContract(GC_Configuration config)
        {
            base.ImportFromContract(config);
        }

        /// <summary>
        /// Import inlet method configuration from a contract Method object.
        /// </summary>
        /// <param name="method"></param>
        public override void ImportFromContract(Method method)
        {
            base.ImportFromContract(method);
        }

        /// <summary>
        /// Updates the SSZ inlet's derived pneumatics in response to a pressure change.
        /// </summary>
        /// <param name="pfv"></param>
        /// <param name="channel"></param>
        public override void UpdatePneumatics(Pneumatics pfv, int channel)
        {
            // The base class updates pneumatics first, so the flows derived below are computed
            // from the new pressure.
            base.UpdatePneumatics(pfv, channel);
            // Recalculates derived flows with pressure as the changed quantity.
            UpdateFlowValues(FlowCalcChange.FCCPressure, pfv);
        }
        
        public override string ToString()
        {
            return base.ToString();
        }

        public override IEnumerable<AuditTrailEntryType> GetAuditTrail(GCComponent other)
        {
            // Copies the base entries into a list so the splitter comparison can be appended to
            // them.
            List<AuditTrailEntryType> auditTrail = new List<AuditTrailEntryType>(base.GetAuditTrail(other));
            // Splitter parameters are compared only against another split/splitless inlet. For any
            // other component, only the base entries are returned.
            if (other is SplitSplitlessZenInlet)
                auditTrail.AddRange(CompareSplitterParameters(other as GCInlet));

            return auditTrail;
        }

        public override SectionType ReportParametersX()
        {
            // The base may return null. Splitter and liner entries are added only when both the
            // section and the inlet control exist.
            SectionType section = base.ReportParametersX();
            // Inlet parameter reporting.
            if (section != null && m_inletControl != null)
            {
                // Parameter is an array, so the entries are rebuilt in a list and written back as
                // a new array below.
                List<ParameterType> parameters = new List<ParameterType>(section.Parameter);
                parameters.AddRange(ReportSplitterParametersX());
                GasChromatograph.ListAccumulate(parameters, ReportLinerInfo());
                section.Parameter = parameters.ToArray();
            }
            return section;
        }

        public override string ReportParameters()
        {
            StringBuilder result = new StringBuilder();
            result.Append(base.ReportParameters());
            // Inlet parameter reporting.
            if (m_inletControl != null)
            {
                // A failure while formatting splitter parameters is swallowed, so the report still
                // keeps the base text.
                try
                {
                    result.Append(ReportSplitterParameters());
                }
                catch {}
            }
            return result.ToString();
        }

        public override bool InletPurgeIsSwitchable()
        {
            // Purge is switchable only in splitless purge or split mode. This reads m_inletControl
            // with no null check, unlike the report methods.
            return m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.SplitlessPurge || m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.Split;
        }
    } // ZenInlet

} // namespace
