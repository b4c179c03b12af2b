/*
 * Models a pneumatic control module inlet that drives the connected column's gas flow, in either
 * flow or pressure control mode. All its state is read from and written to
 * m_inletControl.Setpoints. Contract import and export, metadata and the string form pass straight
 * to GCInlet, while pneumatic updates add a flow recalculation after the base work. Audit trail
 * and reporting build entries from the heater, control mode, temperature ramp and cryo settings,
 * in both structured and plain text forms. UpdatePCMColumn stores a new control mode and pushes it
 * onto the connected column's method setpoints.
 */
using System.Collections.Generic;
using System.Text;
using Agilent.Analytical.GC7890.GCModel.AuditTrail;
using Agilent.Analytical.GC7890.GCModel.Reporting;
using Agilent.Analytical.UIShared;
using Agilent.Analytical.WS7890.Client;
using WSMetadata.Extensions;
using WSConfig = Agilent.Analytical.WS7890.Client.GC_ConfigurationFixedInlet;

namespace Agilent.Analytical.GC7890.GCModel
{

    /// <summary>
    /// Inlet whose flow setpoint doubles as the connected column's flow, so DoesFlowControl reports
    /// true and DeliveredFlow is backed by the inlet's TotalFlow setpoint.
    /// </summary>
    public class PCMInlet : GCInlet
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="fixedConfig"></param>
        /// <param name="variableConfig"></param>
        public PCMInlet(int id, WSConfig fixedConfig, GC_InletInfo variableConfig) : base(id, fixedConfig, variableConfig) {}

        /// <summary>
        /// Fully qualified type name of the method editor control, returned as a string rather than
        /// as a type reference.
        /// </summary>
        public override string EditorControl
        {
            get { return "Agilent.Analytical.GC7890.GCModel.PCMMethodControl"; }
        }

        /// <summary>
        /// Channel-independent inlet metadata definition type.
        /// </summary>
        /// <returns></returns>
        public override InletMetadataType Metadata()
        {
            // Reads the PTV entry from the current metadata supplier on each call, so the result
            // follows whichever supplier is current at that moment.
            return WSMetadata.Supplier.Current.Inlet.PTV;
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
        /// Updates the PCM inlet's pneumatics in response to a change in inlet pressure.
        /// </summary>
        /// <param name="pfv"></param>
        /// <param name="channel"></param>
        public override void UpdatePneumatics(Pneumatics pfv, int channel)
        {
            // The base update runs first, and then the flow values are recalculated as a
            // pressure-driven change from the same pfv.
            base.UpdatePneumatics(pfv, channel);
            UpdateFlowValues(FlowCalcChange.FCCPressure, pfv);
        }
        
        public override string ToString()
        {
            return base.ToString();
        }

        #region AuditTrail
        /// <summary>
        /// Builds audit entries for the control mode and its active setpoint. When the modes
        /// differ, it records the mode change, then a deletion of the old mode's setpoint and an
        /// addition of the new one with other's value; for example, switching to Flow yields a
        /// pressure-deleted entry and a total-flow-added entry. When the modes match, it compares
        /// only the setpoint of the shared mode, and a shared mode that is neither Flow nor
        /// Pressure yields an empty list.
        /// </summary>
        private IEnumerable<AuditTrailEntryType> CompareInletModes(PCMInlet other)
        {
            List<AuditTrailEntryType> auditTrail = new List<AuditTrailEntryType>();

            if (m_inletControl.Setpoints.ControlMode != other.m_inletControl.Setpoints.ControlMode)
            {
                // Mode labels map to FLOW or PRESSURE text only, so any mode that is not Flow is
                // shown as pressure in this entry.
                GasChromatograph.ListAccumulate(auditTrail, AuditTrailEntryType.CompareStringSetpoints(ConnectionX() + " " + u18N.CONTROL_MODE,
                    m_inletControl.Setpoints.ControlMode == PneumaticControlMode.Flow ? u18N.FLOW : u18N.PRESSURE, 
                    other.m_inletControl.Setpoints.ControlMode == PneumaticControlMode.Flow ? u18N.FLOW : u18N.PRESSURE));

                if (other.m_inletControl.Setpoints.ControlMode == PneumaticControlMode.Flow)
                {
                    auditTrail.Add(new AuditTrailEntryType(OperationEnum.Deleted,
                        string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, ConnectionX() + " " + u18N.PRESSURE)));
                    // The added entry's text joins the value and unit directly, with no separator
                    // between them.
                    Reporting.ParameterType part = ParameterType.ParameterOnOff("TOTAL_FLOW", other.m_inletControl.Setpoints.TotalFlowState, other.m_inletControl.Setpoints.TotalFlow, UnitsTypes.Flow);
                    auditTrail.Add(new AuditTrailEntryType(OperationEnum.Added,
                        string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, ConnectionX() + " " + u18N.TOTAL_FLOW, part.Value + part.Unit)));
                }
                else if (other.m_inletControl.Setpoints.ControlMode == PneumaticControlMode.Pressure)
                {
                    auditTrail.Add(new AuditTrailEntryType(OperationEnum.Deleted,
                        string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, ConnectionX() + " " + u18N.TOTAL_FLOW)));
                    Reporting.ParameterType part = ParameterType.ParameterOnOff("PRESSURE", other.m_inletControl.Setpoints.Pressure.State, other.m_inletControl.Setpoints.Pressure.InitialValue, UnitsTypes.Pressure);
                    auditTrail.Add(new AuditTrailEntryType(OperationEnum.Added,
                        string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, ConnectionX() + " " + u18N.PRESSURE, part.Value + part.Unit)));
                }
            }

            // check flow or pressure mode
            else if (m_inletControl.Setpoints.ControlMode == PneumaticControlMode.Flow)
            {
                // Same-mode case: only the total flow on/off state and value are compared, and the
                // pressure setpoint is ignored.
                GasChromatograph.ListAccumulate(auditTrail, AuditTrailEntryType.CompareOnOffSetpoints(ConnectionX() + " " + u18N.TOTAL_FLOW,
                    m_inletControl.Setpoints.TotalFlowState, m_inletControl.Setpoints.TotalFlow,
                    other.m_inletControl.Setpoints.TotalFlowState, other.m_inletControl.Setpoints.TotalFlow, UnitsTypes.Flow));
            }
            else if (m_inletControl.Setpoints.ControlMode == PneumaticControlMode.Pressure)
            {
                // Same-mode pressure case: compares the pressure state and initial value, not any
                // pressure ramp.
                GasChromatograph.ListAccumulate(auditTrail, AuditTrailEntryType.CompareOnOffSetpoints(ConnectionX() + " " + u18N.PRESSURE,
                    m_inletControl.Setpoints.Pressure.State, m_inletControl.Setpoints.Pressure.InitialValue,
                    other.m_inletControl.Setpoints.Pressure.State, other.m_inletControl.Setpoints.Pressure.InitialValue, UnitsTypes.Pressure));
            }
            return auditTrail;
        }
        #endregion

        #region Reporting
        /// <summary>
        /// Structured report of the control mode: a CONTROL_MODE parameter followed by that mode's
        /// on/off setpoint, or an empty list when the mode is neither Flow nor Pressure.
        /// </summary>
        private IEnumerable<ParameterType> FormatAndPrintInletModeX()
        {
            List<ParameterType> parameters = new List<ParameterType>();
            if (m_inletControl.Setpoints.ControlMode == PneumaticControlMode.Flow)
            {
                parameters.Add (new ParameterType("CONTROL_MODE", null, u18N.FLOW));
                parameters.Add (ParameterType.ParameterOnOff("TOTAL_FLOW", m_inletControl.Setpoints.TotalFlowState, m_inletControl.Setpoints.TotalFlow, UnitsTypes.Flow));
            }
            else if (m_inletControl.Setpoints.ControlMode == PneumaticControlMode.Pressure)
            {
                parameters.Add (new ParameterType("CONTROL_MODE", null, u18N.PRESSURE));
                parameters.Add (ParameterType.ParameterOnOff("PRESSURE", m_inletControl.Setpoints.TotalFlowState, m_inletControl.Setpoints.Pressure.InitialValue, UnitsTypes.Pressure));
            }
            return parameters;
        }

        /// <summary>
        /// Text counterpart of FormatAndPrintInletModeX, where the on/off state comes from
        /// GetState(0) rather than from the setpoint states. Any exception is swallowed, so the
        /// caller receives whatever lines were appended before it.
        /// </summary>
        private string FormatAndPrintInletMode()
        {
            StringBuilder result = new StringBuilder();
            try
            {
                if (m_inletControl.Setpoints.ControlMode == PneumaticControlMode.Flow)
                {
                    result.AppendLine(Format_One_Param(u18N.CONTROL_MODE, u18N.FLOW));
                    result.AppendLine(FormatOnOffValEx(u18N.TOTAL_FLOW, GetState(0), m_inletControl.Setpoints.TotalFlow, UnitsTypes.Flow));
                }
                else if (m_inletControl.Setpoints.ControlMode == PneumaticControlMode.Pressure)
                {
                    result.AppendLine(Format_One_Param(u18N.CONTROL_MODE, u18N.PRESSURE));
                    result.AppendLine(FormatOnOffValEx(u18N.PRESSURE, GetState(0), m_inletControl.Setpoints.Pressure.InitialValue, UnitsTypes.Pressure));
                }
            }
            catch { }
            return result.ToString();
        }

        /// <summary>
        /// Returns null when m_inletControl is null. Otherwise it returns a section holding the
        /// mode and cryo parameters, with the temperature setpoints placed in a nested subsection
        /// rather than as a heater parameter.
        /// </summary>
        public override SectionType ReportParametersX()
        {
            SectionType section = null;
            if (m_inletControl != null)
            {
                section = new SectionType();

                // Collect the inlet parameters
                List<ParameterType> parameters = new List<ParameterType>();
                string prefix = string.Empty;
                // Only ids 0 and 1 get a front or back prefix and their own section ID. Any other
                // id leaves the prefix empty and gets the 1-based inlet ID, e.g. "INLET3" for id 2.
                section.ID = "INLET" + (m_id + 1);
                if (m_id == 0)
                { // Front inlet
                    prefix = u18N.FRONT_INLET + " ";
                    section.ID = "FRONT_INLET";
                }
                else if (m_id == 1)
                { // Back inlet
                    prefix = u18N.BACK_INLET + " ";
                    section.ID = "BACK_INLET";
                }
                // Front and back inlets get a localized prefix, while other ids show only the
                // device type display name.
                section.Name = prefix + GCLists.DeviceTypeIds.Display(m_type);

                parameters.AddRange(FormatAndPrintInletModeX());
                parameters.AddRange(ReportCryoParametersX());

                // Collect the sections.
                section.Section = new SectionType[] { SectionType.MakeTemperatureSection(m_inletControl.Setpoints.Temperature) };

                // Now save everything.
                section.Parameter = parameters.ToArray();

            }
            return section;
        }

        /// <summary>
        /// Other component types fall back to the base comparison. For a PCMInlet the entries come
        /// in a fixed order: heater, control mode, temperature ramp, then cryo.
        /// </summary>
        public override IEnumerable<AuditTrailEntryType> GetAuditTrail(GCComponent other)
        {
            if (!(other is PCMInlet))
                return base.GetAuditTrail(other);

            PCMInlet otherPcm = (other as PCMInlet);
            List<AuditTrailEntryType> auditTrail = new List<AuditTrailEntryType>();
            GasChromatograph.ListAccumulate(auditTrail, AuditTrailEntryType.CompareOnOffSetpoints(ConnectionX() + " " + u18N.HEATER,
                m_inletControl.Setpoints.Temperature.State, m_inletControl.Setpoints.Temperature.InitialValue,
                otherPcm.m_inletControl.Setpoints.Temperature.State, otherPcm.m_inletControl.Setpoints.Temperature.InitialValue, UnitsTypes.Temperature));
            auditTrail.AddRange(CompareInletModes(otherPcm));
            auditTrail.AddRange(CompareTemperatureRamps(ConnectionX() + " " + u18N.TEMPERATURE, m_inletControl.Setpoints.Temperature, otherPcm.m_inletControl.Setpoints.Temperature));
            auditTrail.AddRange(CompareCryoParameters(otherPcm));
            return auditTrail;
        }

        /// <summary>
        /// Hard-coded report file format.
        /// </summary>
        /// <returns></returns>
        public override string ReportParameters()
        {
            StringBuilder result = new StringBuilder();
            // The leading blank line separates this inlet's block from the preceding report text,
            // and it is written even when m_inletControl is null.
            result.AppendLine("");
            // Inlet parameter reporting.
            if (m_inletControl != null)
            {
                // Any exception ends the block early but keeps the lines already appended.
                try
                {
                    // Stays null for ids other than 0 and 1, and concatenating null leaves just
                    // the device name.
                    string prefix = null;
                    if (m_id == 0)
                    { // Front inlet
                        prefix = u18N.FRONT_INLET + " ";
                    }
                    else if (m_id == 1)
                    { // Back inlet
                        prefix = u18N.BACK_INLET + " ";
                    }
                    result.AppendLine(prefix + GCLists.DeviceTypeIds.Display(m_type));
                    result.AppendLine(FormatOnOffValEx(u18N.HEATER, m_inletControl.Setpoints.Temperature.State, m_inletControl.Setpoints.Temperature.InitialValue, UnitsTypes.Temperature));
                    result.AppendLine(FormatAndPrintInletMode());
                    result.AppendLine(fmtTemperatureRamp(m_inletControl.Setpoints.Temperature));
                    result.Append(ReportCryoParameters());
                }
                catch {}
            }

            return result.ToString();
        }
        #endregion // Reporting

        /// <summary>
        /// PCM controls a column's gas flow.
        /// </summary>
        /// <param name="channel"></param>
        /// <returns></returns>
        public override bool DoesFlowControl(int channel)
        {
            return true;
        }


        /// <summary>
        /// Update the connected Column's TotalFlow or pressure
        /// </summary>
        /// <param name="pcmMode"></param>
        public void UpdatePCMColumn(PneumaticControlMode pcmMode)
        {
            // The mode is stored before the column lookup, so it changes even when no column is
            // connected.
            m_inletControl.Setpoints.ControlMode = pcmMode;
            int column = GetConnectedColumn(ConnectionId(Id));
            // A negative index means no connected column, and the column setpoints are then left
            // untouched.
            if (column < 0)
                return;
            
            if (pcmMode == PneumaticControlMode.Flow)
            {
                ColumnMethodSetpoints setpoints = m_theGC.GCColumns.ColumnMethod[column].Setpoints;
                // A column not already in a flow-control mode is switched to FlowProgram if its
                // Flow.Ramp is non-null, and otherwise to ConstantFlow.
                if (!Utility.IsFlowControl(setpoints.Mode))
                    setpoints.Mode = setpoints.Flow.Ramp != null ? ColumnFlowModeEnum.FlowProgram : ColumnFlowModeEnum.ConstantFlow;
                // Uses DeliveredFlow, so a negative inlet TotalFlow reaches the column as 0.0.
                setpoints.Flow.InitialValue = DeliveredFlow;
            }
            else
            {
                // Pressure mode: the column's pneumatics are computed at the inlet's initial
                // pressure setpoint. Only a valid result is applied, and the chained assignment
                // writes the computed flow to both the column's initial flow and the inlet's
                // TotalFlow.
                Pneumatics col_pfv = m_theGC.GCColumns.GetPneumatics(column, 0.0, m_inletControl.Setpoints.Pressure.InitialValue, 'P');
                if (col_pfv.Valid)
                    m_theGC.GCColumns.ColumnMethod[column].Setpoints.Flow.InitialValue = DeliveredFlow = col_pfv.Flow;
            }
        }

        /// <summary>
        /// Returns currently selected PCM control mode.
        /// </summary>
        /// <param name="channel"></param>
        /// <returns></returns>
        public override ColumnFlowModeEnum GetControlMode(int channel)
        {
            // Any mode other than Flow reports ConstantPressure, and channel is ignored.
            return (m_inletControl.Setpoints.ControlMode == PneumaticControlMode.Flow ? ColumnFlowModeEnum.ConstantFlow : ColumnFlowModeEnum.ConstantPressure);
        }

        /// <summary>
        /// Total flow setpoint of PCM; non-positive values read as zero.
        /// </summary>
        public override double DeliveredFlow
        {
            get
            {
                double totalFlow = m_inletControl.Setpoints.TotalFlow;
                // For example, a TotalFlow of 2.5 returns 2.5 and -1.0 returns 0.0. The setter
                // stores values unclamped, so a negative value that is written is kept but reads
                // back as 0.0.
                return totalFlow > 0.0 ? totalFlow : 0.0;
            }
            set { m_inletControl.Setpoints.TotalFlow = value; }
        }

    } // PCMInlet
} // namespace
