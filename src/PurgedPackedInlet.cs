using System.Collections.Generic;
using SI = Agilent.Analytical.WS7890.Client.GC_ConfigurationFixedInlet;
using VI = Agilent.Analytical.WS7890.Client.GC_InletInfo;
using Agilent.Analytical.UIShared;
using WSclient = Agilent.Analytical.WS7890.Client;
using System.Xml.Serialization;

namespace Agilent.Analytical.GC7890.GCModel
{
    public class PurgedPackedInlet : GCInlet
    {

        #region .CONSTRUCTORS...........................................................................................

        /// <summary>
        /// constructor using instrument fixed configuration and initial settings 
        /// </summary>
        /// <param name="id">unique identifier for the inlet</param>
        /// <param name="fixedConfig">instrument's inlet fixed configuration</param>
        /// <param name="variableConfig">inlet's initial settings</param>
        public PurgedPackedInlet(int id, SI fixedConfig, VI variableConfig)
            : base(id, fixedConfig, variableConfig)
        { }

        #endregion .CONSTRUCTORS...........................................................................................

        public override string EditorControl
        {
            // The editor is identified by its type name as a string.
            get { return "Agilent.Analytical.GC7890.GCModel.PPIMethodControl"; }
        }


        #region .EXPORT/IMPORT SETPOINTS...................................................................................

        #region .EXPORT SETPOINTS..........................................................................................

        /// <summary>
        /// Exports this purged packed inlet's setpoints to a Contract (WebService) Configuration object
        /// </summary>
        /// <param name="config">Contract (Service) object into which the setpoints are exported</param>
        public override void ExportToContract(WSclient.GC_Configuration config)
        { base.ExportToContract(config); }

        /// <summary>
        /// Exports this purged packed inlet's setpoints to a Contract (WebService) Method object
        /// </summary>
        /// <param name="method">Contract (Service) object into which the setpoints are exported</param>
        public override void ExportToContract(WSclient.Method method)
        { base.ExportToContract(method); }

        #endregion .EXPORT SETPOINTS..........................................................................................


        #region .IMPORT SETPOINTS..........................................................................................

        /// <summary>
        /// Imports the setpoints from a contract (WebService) config object 
        /// </summary>
        /// <param name="config">Contract (Service) object containing the setpoints</param>
        public override void ImportFromContract(WSclient.GC_Configuration config)
        { base.ImportFromContract(config); }

        /// <summary>
        /// Imports the setpoints from a contract (WebService) method object
        /// </summary>
        /// <param name="method">Contract (Service) object containing the setpoints</param>
        public override void ImportFromContract(WSclient.Method method)
        { base.ImportFromContract(method); }
        #endregion .IMPORT SETPOINTS..........................................................................................

        #endregion .EXPORT/IMPORT SETPOINTS................................................................................

        /// <summary>
        /// Returns a string that represents the current object
        /// </summary>
        public override string ToString()
        { return base.ToString(); }

        /// <summary>
        /// This always reports flow control for every channel, whatever the control mode.
        /// </summary>
        public override bool DoesFlowControl(int channel)
        { return true; } // This PPI works like a MMI for flow control purposes

        public void UpdatePPIColumn(WSclient.PneumaticControlMode ppiMode)
        {
            // The control mode is stored before the column lookup, so it is kept even when no
            // column is connected.
            m_inletControl.Setpoints.ControlMode = ppiMode;
            int cIndex = GetConnectedColumn(ConnectionId(Id));
            // A negative index means no connected column, so there is nothing to keep in step.
            if (cIndex < 0) { return; }
            if (ppiMode == WSclient.PneumaticControlMode.ConstantFlow) // connected column (ADVPC)
            {
                WSclient.ColumnMethodSetpoints ms = m_theGC.GCColumns.ColumnMethod[cIndex].Setpoints;
                // Only a column that is not already in a flow mode is switched. It becomes ramped
                // flow if a flow ramp exists, otherwise constant flow.
                if (!Utility.IsFlowControl(ms.Mode)) { ms.Mode = (ms.Flow.Ramp == null) ? WSclient.ColumnFlowModeEnum.ConstantFlow : WSclient.ColumnFlowModeEnum.RampedFlow; }
                // The column's initial flow follows the inlet's delivered flow, which is total
                // flow minus any active purge.
                ms.Flow.InitialValue = DeliveredFlow;
            }
            else if (m_theGC.GCColumns.IsColumnCapillary(cIndex)) // works like an ADVPC in connected column pressure control
            {
                // Column flow is derived from the inlet pressure setpoint. If the result is
                // invalid, the column and inlet flows are left unchanged.
                Pneumatics p = m_theGC.GCColumns.GetPneumatics(cIndex, 0.0, m_inletControl.Setpoints.Pressure.InitialValue, 'P');
                if (p.Valid)
                {
                    // Setting DeliveredFlow also rewrites the inlet total flow to the column flow
                    // plus the active purge.
                    m_theGC.GCColumns.ColumnMethod[cIndex].Setpoints.Flow.InitialValue = DeliveredFlow = p.Flow;
                }
            }
            else // connected column is not capillary: convert flow modes to pressure modes
            {
                WSclient.ColumnMethodSetpoints ms = m_theGC.GCColumns.ColumnMethod[cIndex].Setpoints;
                // Ramped modes become ramped pressure and all other modes become constant
                // pressure, so a non-capillary column never keeps a flow mode here.
                ms.Mode = Utility.IsRampedControl(ms.Mode) ? WSclient.ColumnFlowModeEnum.RampedPressure : WSclient.ColumnFlowModeEnum.ConstantPressure;
            }
        }

        /// <summary>
        /// normal flow in the column: don't include Purge flow as part of column flow
        /// </summary>
        public override double DeliveredFlow
        {
            // Column flow excludes septum purge flow when purge is on, and is clamped at zero. For
            // example, a total flow of 25 with a purge of 3 gives 22, while a total of 2 with a
            // purge of 3 gives 0.
            get { double df = m_inletControl.Setpoints.TotalFlow - GetActualPurgeFlow(); return (df > 0) ? df : 0; }
            // This is the inverse of the getter: the purge flow is added back so that reading the
            // value returns what was set, unless the set value is below zero.
            set { m_inletControl.Setpoints.TotalFlow = value + GetActualPurgeFlow(); }
        }

        private double GetActualPurgeFlow()
        { return (m_inletControl.Setpoints.SeptumPurgeState == WSclient.OnOffState.On) ? m_inletControl.Setpoints.SeptumPurgeFlow : 0.0; }

        /// <summary>
        /// Reports the PPI's parameters for use in the method Generic Report
        /// </summary>
        /// <returns>GCModel report section object</returns>
        public override Reporting.SectionType ReportParametersX()
        {
            // Without inlet control there are no setpoints to report, so null is returned instead
            // of a section.
            if (m_inletControl == null) { return null; }
            Reporting.SectionType section = new Reporting.SectionType();
            // The section ID combines the prefix with the 1-based inlet number, for example "INLET1" for id 0.
            section.ID = "INLET" + (m_id + 1).ToString();
            section.Name = Description(0);
            List<Reporting.ParameterType> pTypeList = new List<Reporting.ParameterType>();
            GasChromatograph.ListAccumulate(pTypeList, GCComponent.ReportDeterminesReadinessX(m_inletControl.DeterminesReadiness));
            // Plain and FSI purged-packed types report the heater only when HasHeater is true. All
            // other device types always qualify.
            if ( (m_type != WSclient.DeviceTypeID.PurgedPacked 
                || (m_type == WSclient.DeviceTypeID.PurgedPacked && (HasHeater))) 
                && (m_type != WSclient.DeviceTypeID.PurgedPacked_FSI 
                || (m_type == WSclient.DeviceTypeID.PurgedPacked_FSI && (HasHeater)))) 
            {
                //HEat track --> don't show inlet temp!
                if(m_inletControl.Setpoints.COCTrackOven == false)
                    pTypeList.Add(Reporting.ParameterType.ParameterOnOff("HEATER", m_inletControl.Setpoints.Temperature.State, m_inletControl.Setpoints.Temperature.InitialValue, UnitsTypes.Celsius));
            }

            // Only pressure and constant-flow modes add control-mode rows, and any other mode adds
            // none.
            switch (m_inletControl.Setpoints.ControlMode)
            {
                case WSclient.PneumaticControlMode.Pressure:
                    pTypeList.Add(new Reporting.ParameterType("CONTROL_MODE", null, u18N.PRESSURE));
                    pTypeList.Add(Reporting.ParameterType.ParameterOnOff("PRESSURE", m_inletControl.Setpoints.Pressure.State, m_inletControl.Setpoints.Pressure.InitialValue, UnitsTypes.KPASig));
                    break;
                case WSclient.PneumaticControlMode.ConstantFlow:
                    pTypeList.Add(new Reporting.ParameterType("CONTROL_MODE", null, u18N.FLOW));
                    pTypeList.Add(Reporting.ParameterType.ParameterOnOff("FLOW", m_inletControl.Setpoints.TotalFlowState, m_inletControl.Setpoints.TotalFlow, UnitsTypes.MLPerMIN));
                    break;
            }
            // The septum purge rows are added for every device type except MMI.
            if (m_type != WSclient.DeviceTypeID.MMI) //is PPI
            {
                pTypeList.Add(Reporting.ParameterType.ParameterOnOff("SEPTUM_PURGE_FLOW", m_inletControl.Setpoints.SeptumPurgeState, m_inletControl.Setpoints.SeptumPurgeFlow, UnitsTypes.MLPerMIN));
                // The switched-mode row appears only when the purge can be switched and switching
                // is enabled. Otherwise no mode row is written.
                if (InletPurgeIsSwitchable())
                {
                    if (m_inletControl.Setpoints.SeptumPurgeSwitching)
                    { pTypeList.Add(new Reporting.ParameterType("SEPTUM_PURGE_MODE", null, u18N.SWITCHED)); }
                }
            }
            GasChromatograph.ListAccumulate(pTypeList, ReportLinerInfo());
            section.Parameter = pTypeList.ToArray();
            return section;
        }
        public override WSclient.InletMetadataType Metadata() { return WSMetadata.Supplier.Current.Inlet.PP; }
    }
}
