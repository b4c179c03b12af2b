/*
 * Adapts the generic inlet model for the PTV2 inlet. It supplies the editor control name and
 * metadata, leaves import/export to the base class, and refreshes flows after pneumatic updates.
 * Against another PTV2 inlet it builds audit-trail entries for temperature, post-run flow, vent,
 * splitter and cryo settings. It produces the same groups of settings both as structured report
 * sections and as text. All of these read the method setpoints held in m_inletControl and format
 * values through m_theGC.
 */
using System.Collections.Generic;
using System.Text;
using Agilent.Analytical.GC7890.GCModel.AuditTrail;
using Agilent.Analytical.GC7890.GCModel.Reporting;
using Agilent.Analytical.UIShared;
using Agilent.Analytical.WS7890.Client;
namespace Agilent.Analytical.GC7890.GCModel
{
    public class PTV2Inlet : GCInlet
    {
        /// <summary>
        /// All configuration handling is left to the base constructor; this class adds no fields of
        /// its own.
        /// </summary>
        public PTV2Inlet(int id, GC_ConfigurationFixedInlet fixedConfig, GC_InletInfo variableConfig) : base(id, fixedConfig, variableConfig) { }

        /// <summary>
        /// Gives the method editor control class by its full name, as a string rather than a type
        /// reference.
        /// </summary>
        public override string EditorControl
        {
            get
            {
                return "Agilent.Analytical.GC7890.GCModel.PTV2MethodControl";
            }
        }

        public override InletMetadataType Metadata()
        {
            return WSMetadata.Extensions.Inlet.PTV2;
        }
        /// <summary>
        /// These four import/export overrides only delegate to the base class, so this inlet
        /// exchanges nothing beyond the generic inlet data.
        /// </summary>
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
        public override void UpdatePneumatics(Pneumatics pfv, int channel)
        {
            base.UpdatePneumatics(pfv, channel);
            // Runs after the base update so that the flow recalculation starts from the state that
            // update left, with pressure given as the quantity that changed.
            UpdateFlowValues(FlowCalcChange.FCCPressure, pfv, 0);
        }

        public override bool AcceptsInFlow(int channel)
        {
            // Every channel accepts in-flow for this inlet; the channel argument is not examined.
            return true;
        }

        public override string ToString()
        {
            return base.ToString();
        }

        // Begin hide/show overrides

        /// <summary>
        /// Does this inlet have a cryo?
        /// </summary>
        public override bool HasCryo
        {
            get
            {
                // Comes from the fixed hardware configuration, so it does not vary with the loaded
                // method.
                return FixedConfiguration.CryoPresent;
            }
        }

        public override IEnumerable<AuditTrailEntryType> GetAuditTrail(GCComponent other)
        {
            // Base entries are copied into a new list so PTV2-specific entries can be appended
            // without touching the base result.
            List<AuditTrailEntryType> res = new List<AuditTrailEntryType>(base.GetAuditTrail(other));
            PTV2Inlet ptv2Other = other as PTV2Inlet;
            // When the other component is not a PTV2Inlet, only the base entries are returned.
            if (ptv2Other != null)
            {
                // Ramps are compared only when both inlets have a heater, so adding or removing a
                // heater yields no temperature entries here.
                if (HasHeater && ptv2Other.HasHeater)
                {
                    res.AddRange(CompareTemperatureRamps(ConnectionX() + " " + u18N.TEMPERATURE, m_inletControl.Setpoints.Temperature, ptv2Other.m_inletControl.Setpoints.Temperature));
                }
                if (m_inletControl.Setpoints.PostRun != null && ptv2Other.m_inletControl.Setpoints.PostRun != null)
                {
                    // Each side's post-run flow is formatted into a parameter list. An empty list
                    // means there is no value to report, and the three checks below cover the
                    // cases. Only the other side non-empty gives Added with its value. Only this
                    // side non-empty gives Deleted. Both non-empty compares the formatted strings.
                    // Both empty gives no entry.
                    List<ParameterType> post1 = m_theGC.FormatPostRunAdditionalX(m_inletControl.Setpoints.PostRun.TotalFlow,
                        UnitsTypes.UNITS_ML_PER_MIN, u18N.POST_RUN_TOTAL_FLOW, false) as List<ParameterType>;
                    List<ParameterType> post2 = ptv2Other.m_theGC.FormatPostRunAdditionalX(ptv2Other.m_inletControl.Setpoints.PostRun.TotalFlow,
                        UnitsTypes.UNITS_ML_PER_MIN, u18N.POST_RUN_TOTAL_FLOW, false) as List<ParameterType>;
                    if (post1.Count == 0 && post2.Count != 0)
                    {
                        res.Add(new AuditTrailEntryType(OperationEnum.Added, string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, ptv2Other.ConnectionX() + " " + u18N.POST_RUN_TOTAL_FLOW, post2[0].Value)));
                    }
                    if (post1.Count != 0 && post2.Count == 0)
                    {
                        res.Add(new AuditTrailEntryType(OperationEnum.Deleted, string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, ConnectionX() + " " + u18N.POST_RUN_TOTAL_FLOW)));
                    }
                    if (post1.Count != 0 && post2.Count != 0)
                    {
                        GasChromatograph.ListAccumulate(res, AuditTrailEntryType.CompareStringSetpoints(ConnectionX() + " " + u18N.POST_RUN_TOTAL_FLOW, post1[0].Value, post2[0].Value));
                    }
                }
                // Vent settings are compared only when both inlets are in VentFill2 mode.
                if (m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.VentFill2 && ptv2Other.m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.VentFill2)
                {
                    GasChromatograph.ListAccumulate(res, AuditTrailEntryType.CompareDoubleSetpoints(u18N.VENT_FLOW, m_inletControl.Setpoints.Operation.VentFlow, ptv2Other.m_inletControl.Setpoints.Operation.VentFlow, UnitsTypes.UNITS_FLOW_ML_PER_MIN));
                    // Vent pressure and vent time are merged into one formatted string, so a
                    // change in either shows as a single vent-pressure change.
                    string ventPressure = new ParameterType("VENT_PRESSURE", m_inletControl.Setpoints.Operation.VentPressure, UnitsTypes.UNITS_PSI, u18N.UNTIL, m_inletControl.Setpoints.Operation.VentTime, UnitsTypes.UNITS_MINUTES).Value;
                    string otherVentPressure = new ParameterType("VENT_PRESSURE", ptv2Other.m_inletControl.Setpoints.Operation.VentPressure, UnitsTypes.UNITS_PSI, u18N.UNTIL, ptv2Other.m_inletControl.Setpoints.Operation.VentTime, UnitsTypes.UNITS_MINUTES).Value;
                    GasChromatograph.ListAccumulate(res, AuditTrailEntryType.CompareStringSetpoints(u18N.VENT_PRESSURE, ventPressure, otherVentPressure));
                }
                // Splitter and cryo comparisons run for any PTV2 pair, whatever the operation
                // mode.
                res.AddRange(CompareSplitterParameters(other as GCInlet));
                // Compare Cryo control parameters
                res.AddRange(CompareCryoParameters(other as GCInlet));
            }
            return res;
        }

        public override SectionType ReportParametersX()
        {
            // A null base section is returned unchanged, with no PTV2 parameters added.
            SectionType section = base.ReportParametersX();
            if (section != null && m_inletControl != null)
            {
                // Works on a copy of the parameter array, which is written back as a new array
                // once all groups are appended.
                List<ParameterType> parameters = new List<ParameterType>(section.Parameter);
                if (HasHeater)
                {
                    // Assigning here replaces any subsections the base report set with the single
                    // temperature section.
                    section.Section = new SectionType[] { SectionType.MakeTemperatureSection(m_inletControl.Setpoints.Temperature) };
                }
                if (m_inletControl.Setpoints.PostRun != null)
                {
                    parameters.AddRange(m_theGC.FormatPostRunAdditionalX(m_inletControl.Setpoints.PostRun.TotalFlow, UnitsTypes.UNITS_ML_PER_MIN, u18N.POST_RUN_TOTAL_FLOW, false));
                }
                parameters.AddRange(ReportSplitterParametersX());
                // Parameter order is base, post-run flow, splitter, vent (VentFill2 only), cryo,
                // then liner information.
                if (m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.VentFill2)
                {
                    parameters.Add(new ParameterType("VENT_FLOW", UnitsTypes.UNITS_FLOW_ML_PER_MIN, m_inletControl.Setpoints.Operation.VentFlow));
                    parameters.Add(new ParameterType("VENT_PRESSURE", m_inletControl.Setpoints.Operation.VentPressure, UnitsTypes.UNITS_PSI, u18N.UNTIL, m_inletControl.Setpoints.Operation.VentTime, UnitsTypes.UNITS_MINUTES));
                }
                parameters.AddRange(ReportCryoParametersX());
                GasChromatograph.ListAccumulate(parameters, ReportLinerInfo());
                section.Parameter = parameters.ToArray();
            }
            return section;
        }

        public override string ReportParameters()
        {
            // Text counterpart of ReportParametersX with the same groups in the same order, but it
            // has no liner information.
            StringBuilder result = new StringBuilder();
            result.Append(base.ReportParameters());
            if (m_inletControl != null)
            {
                // Any exception in the inlet-specific part is swallowed, so the text built before
                // the failure is still returned.
                try
                {
                    if (HasHeater)
                    {
                        result.AppendLine(fmtTemperatureRamp(m_inletControl.Setpoints.Temperature));
                    }
                    if (m_inletControl.Setpoints.PostRun != null)
                    {
                        result.AppendLine(m_theGC.FormatPostRunAdditional(m_inletControl.Setpoints.PostRun.TotalFlow,
                            UnitsTypes.UNITS_ML_PER_MIN, u18N.POST_RUN_TOTAL_FLOW, false));
                    }

                    result.Append(ReportSplitterParameters());
                    if (m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.VentFill2)
                    {
                        result.AppendLine(Format_One_Param(u18N.VENT_FLOW, m_inletControl.Setpoints.Operation.VentFlow, u18N.ML_PER_MIN));
                        result.AppendLine(Format_P1_Sep_P2(u18N.VENT_PRESSURE,
                            m_inletControl.Setpoints.Operation.VentPressure, UnitsTypes.UNITS_PSI, u18N.UNTIL, m_inletControl.Setpoints.Operation.VentTime, UnitsTypes.UNITS_MINUTES));
                    }
                    result.Append(ReportCryoParameters());
                }
                catch { }
            }
            return result.ToString();
        }
        #region InletPurgeComponents
        /// <summary>
        /// True only in Splitless, Split, VentFill2 and SoftwareFlow modes; any other mode makes
        /// the purge not switchable.
        /// </summary>
        public override bool InletPurgeIsSwitchable()
        {
            return m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.Splitless
                || m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.Split
                || m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.VentFill2
                || m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.SoftwareFlow;
        }
        #endregion

    }
}
