/*
 * Keeps one generic inlet type for the rest of the model while holding on to the configured
 * variant to choose its metadata. Beyond the base inlet, it reports and audits the splitter
 * parameters and recalculates flow values after each pneumatics update. It also caps installable
 * inlets at one on a GC7820A and allows purge switching only in the splitless modes.
 */
using System.Collections.Generic;
using System.Text;

using Agilent.Analytical.UIShared;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.GC7890.GCModel.Reporting;
using Agilent.Analytical.GC7890.GCModel.AuditTrail;

namespace Agilent.Analytical.GC7890.GCModel
{
    public class SplitSplitlessInlet : GCInlet
    {
        private DeviceTypeID m_realType;

        public SplitSplitlessInlet(int id, GC_ConfigurationFixedInlet fixedConfig, GC_InletInfo variableConfig)
            : base(id, fixedConfig, variableConfig)
        {
        }

        /// <summary>
        /// SSInlet and SSInlet100 both resolve to the SS100 metadata, and SSInlet150 resolves to
        /// SS150. Any other variant is looked up through GCGasSource.Metadata. The private
        /// m_realType is set only by getType, so the configured variant is known here only after
        /// getType has run.
        /// </summary>
        public override InletMetadataType Metadata()
        {
            switch (m_realType)
            {
                case DeviceTypeID.SSInlet:
                case DeviceTypeID.SSInlet100:
                    return WSMetadata.Supplier.Current.Inlet.SS100;
                case DeviceTypeID.SSInlet150:
                    return WSMetadata.Supplier.Current.Inlet.SS150;
                default:
                    return GCGasSource.Metadata(m_realType);
            }
        }

        public override bool AcceptsInFlow(int channel)
        {
            return true;
        }

        // all split/splitless variants share the generic type; the actual one is kept for metadata
        protected override DeviceTypeID getType()
        {
            // m_realType keeps the configured variant, for example SSInlet150, while m_type and
            // the return value become the generic SSInlet.
            m_realType = m_fixedConfig.TypeID;
            m_type = DeviceTypeID.SSInlet;
            return m_type;
        }

        public override string EditorControl { get { return "Agilent.Analytical.GC7890.GCModel.SSIMethodControl"; } }

        #region CInitialization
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
            // Runs after the base import, so on a GC7820A whatever the base left in
            // InstallableLimit is replaced by 1.
            if (Utility.IsGCModelNumber(Utility.GC78SeriesModelNumber.GC7820A))
            {
                InstallableLimit = 1;
            }
        }

        public override void ImportFromContract(Method method)
        {
            base.ImportFromContract(method);
        }
        #endregion

        public override void UpdatePneumatics(Pneumatics pfv, int channel)
        {
            base.UpdatePneumatics(pfv, channel);
            // After the base update, flow values are recalculated as for a pressure change, with 0
            // passed as the last argument.
            UpdateFlowValues(GCInlet.FlowCalcChange.FCCPressure, pfv, 0d);
        }

        public override string ToString()
        {
            return base.ToString();
        }

        #region Reporting
        public override SectionType ReportParametersX()
        {
            SectionType section = base.ReportParametersX();
            if (section != null && null != m_inletControl)
            {
                // The base parameters are copied first. The splitter parameters are then appended,
                // and the liner information is merged in through ListAccumulate.
                List<ParameterType> parameters = new List<ParameterType>(section.Parameter);
                parameters.AddRange(ReportSplitterParametersX());
                GasChromatograph.ListAccumulate(parameters, ReportLinerInfo());
                section.Parameter = parameters.ToArray();
            }
            return section;
        }

        public override string ReportParameters()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(base.ReportParameters());
            if (null != m_inletControl)
            {
                // Exceptions from building the splitter text are swallowed, so the base text is
                // still returned.
                try
                {
                    sb.Append(ReportSplitterParameters());
                }
                catch { }
            }
            return sb.ToString();
        }

        public override IEnumerable<AuditTrailEntryType> GetAuditTrail(GCComponent other)
        {
            List<AuditTrailEntryType> entries = new List<AuditTrailEntryType>();
            entries.AddRange(base.GetAuditTrail(other));
            // The splitter comparison is added only against another SplitSplitlessInlet. Otherwise
            // just the base entries are returned.
            if (other is SplitSplitlessInlet)
            {
                entries.AddRange(CompareSplitterParameters(other as GCInlet));
            }
            return entries;
        }
        #endregion

        public override bool InletPurgeIsSwitchable()
        {
            // True only in the pulsed splitless and splitless modes. Any other operation mode
            // gives false.
            return m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.PulsedSplitless
                || m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.Splitless;
        }
    }
}
