/*
 * Specializes GCInlet for an inlet that always reports flow control and never pressure control,
 * and keeps its connected column's flow in step with it. UpdatePPIColumn records the inlet mode.
 * In flow mode it puts the column into a flow mode with the inlet's delivered flow; otherwise it
 * computes the column flow from the inlet pressure and copies it to both sides. Delivered flow is
 * derived from total flow and the septum purge. Import, export and ToString defer to GCInlet. The
 * audit trail covers readiness and the heater, and the reports also list the liner.
 */
using System.Collections.Generic;
using Agilent.Analytical.UIShared;
using ContractType=Agilent.Analytical.WS7890.Client;
using MethodControl = Agilent.Analytical.GC7890.GCModel;

namespace Agilent.Analytical.GC7890.GCModel
{

public class PurgedPackedZenInlet : GCInlet
{
   public PurgedPackedZenInlet(int id, ContractType.GC_ConfigurationFixedInlet fixedConfig, ContractType.GC_InletInfo variableConfig)
      : base (id, fixedConfig, variableConfig)
   {}
   /// <summary>
   /// Names the editor control type as a fully qualified string.
   /// </summary>
   public override string EditorControl
   {
      get { return "Agilent.Analytical.GC7890.GCModel.PPIZMethodControl"; }
   }
   #region Import/Export
   public override void ExportToContract(ContractType.GC_Configuration config)
   {
      base.ExportToContract(config);
   }

   public override void ExportToContract(ContractType.Method method)
   {
      base.ExportToContract(method);
   }

   public override void ImportFromContract(ContractType.GC_Configuration config)
   {
      base.ImportFromContract(config);
   }

   public override void ImportFromContract(ContractType.Method method)
   {
      base.ImportFromContract(method);
   }
   #endregion Import/Export
   public override string ToString()
   {
      return base.ToString();
   }

   /// <summary>
   /// If the PPI is operating in constant column flow mode, then flow is controlled.
   /// It's possible to have PPI mode be constant Make Up Flow, with a channel that is connected 
   /// to a fixed post or a cryo trap, this is not constant pressure mode for a channel.
   /// </summary>
   /// <param name="channel"></param>
   /// <returns></returns>
   public override bool DoesFlowControl(int channel)
   {
      // The channel is not consulted, so every channel reports flow control.
      return true;
   }

   public override bool DoesPressureControl(int channel)
   {
      // Never pressure controlled, on any channel.
      return false;
   }

   public void UpdatePPIColumn(ContractType.PneumaticControlMode ppiMode)
   {
      // The mode is stored first, so it takes effect even when no column is connected.
      m_inletControl.Setpoints.ControlMode = ppiMode;
      int column = GetConnectedColumn(ConnectionId(Id));
      if (column < 0)
      {
         return;
      }
      ContractType.ColumnMethodSetpoints columnMethodSetpoints;
      // Flow mode leaves a column already under flow control as it is. Otherwise it switches the
      // column to switching flow when it has a flow ramp, or to constant flow when not. Either
      // way, the column's initial flow is seeded from the delivered flow.
      if (ppiMode == ContractType.PneumaticControlMode.Flow)
      {
         columnMethodSetpoints = m_theGC.GCColumns.ColumnMethod[column].Setpoints;

         if (!Utility.IsFlowControl(columnMethodSetpoints.Mode))
         {
            columnMethodSetpoints.Mode = (columnMethodSetpoints.Flow.Ramp != null) ? ContractType.ColumnFlowModeEnum.SwitchingFlow : ContractType.ColumnFlowModeEnum.ConstantFlow;
         }
         columnMethodSetpoints.Flow.InitialValue = DeliveredFlow;
         return;
      }
      // Other modes solve column pneumatics at time 0 from the inlet's initial pressure. A valid
      // result is assigned through the chain, so both the column setpoint and DeliveredFlow
      // receive the computed flow itself rather than the clamped getter value. DeliveredFlow then
      // adds the active purge: a computed 12 with a purge of 3 on sets total flow to 15.
      Pneumatics pneumatics = m_theGC.GCColumns.GetPneumatics(column, 0.0, m_inletControl.Setpoints.Pressure.InitialValue, 'P');
      if (pneumatics.Valid)
      {
         m_theGC.GCColumns.ColumnMethod[column].Setpoints.Flow.InitialValue = DeliveredFlow = pneumatics.Flow;
      }
   }

   /// <summary>
   /// Delivered flow is total flow minus septum purge when the purge is on, clamped at 0. For
   /// example, 50 total and 3 purge gives 47. Setting it adds the purge back.
   /// </summary>
   public override double DeliveredFlow
   {
      get
      {
         double flow = m_inletControl.Setpoints.TotalFlow - ActualPurgeFlow;
         return flow > 0.0 ? flow : 0.0;
      }
      set { m_inletControl.Setpoints.TotalFlow = value + ActualPurgeFlow; }
   }

   private double ActualPurgeFlow
   {
      // Septum purge flow counts only while the purge is on.
      get { return (m_inletControl.Setpoints.SeptumPurgeState == ContractType.OnOffState.On) ? m_inletControl.Setpoints.SeptumPurgeFlow : 0.0; }
   }

   public override ContractType.InletMetadataType Metadata()
   {
      return WSMetadata.Extensions.Inlet.PPZ;
   }

   public override IEnumerable<AuditTrail.AuditTrailEntryType> GetAuditTrail(GCComponent other)
   {
      // Against another inlet of this type, only readiness and heater differences are listed in
      // place of the base comparison; any other component gets the base comparison.
      if (!(other is PurgedPackedZenInlet))
      {
         return base.GetAuditTrail(other);
      }

      PurgedPackedZenInlet theOther = other as PurgedPackedZenInlet;
      List<AuditTrail.AuditTrailEntryType> items = new List<AuditTrail.AuditTrailEntryType>();
      GasChromatograph.ListAccumulate(items, AuditTrail.AuditTrailEntryType.CompareBoolSetpoints(ConnectionX() + " " + u18N.DETERMINES_READINESS, m_inletControl.DeterminesReadiness, theOther.m_inletControl.DeterminesReadiness));
      GasChromatograph.ListAccumulate(items, AuditTrail.AuditTrailEntryType.CompareOnOffSetpoints(ConnectionX() + " " + u18N.HEATER, m_inletControl.Setpoints.Temperature.State, m_inletControl.Setpoints.Temperature.InitialValue, theOther.m_inletControl.Setpoints.Temperature.State, theOther.m_inletControl.Setpoints.Temperature.InitialValue, UnitsTypes.TEMPERATURE));
      return items;
   }

   public override Reporting.SectionType ReportParametersX()
   {
      Reporting.SectionType section = null;
      List<Reporting.ParameterType> parameters = new List<Reporting.ParameterType>();
      // Without inlet control there is no section, and null is returned.
      if(m_inletControl != null)
      {
         section = new Reporting.SectionType();
         // Section IDs are 1-based: inlet id 0 gives INLET1.
         section.ID = "INLET" + (this.m_id + 1).ToString();
         section.Name = Description(0);

         GasChromatograph.ListAccumulate(parameters, ReportDeterminesReadinessX(m_inletControl.DeterminesReadiness));
         parameters.Add(Reporting.ParameterType.ParameterOnOff("HEATER", m_inletControl.Setpoints.Temperature.State, m_inletControl.Setpoints.Temperature.InitialValue, UnitsTypes.TEMPERATURE));
         GasChromatograph.ListAccumulate(parameters, ReportLinerInfo());
         section.Parameter = parameters.ToArray();
      }
      return section;
   }
   public override string ReportParameters()
   {
      System.Text.StringBuilder text = new System.Text.StringBuilder();
      // The report opens with an empty line. On an exception, the lines already written are kept.
      text.AppendLine("");
      if (m_inletControl != null)
      {
         try
         {
            text.AppendLine(Description(0));
            ReportDeterminesReadiness(m_inletControl.DeterminesReadiness, ref text);
            text.AppendLine(FormatOnOffValEx(u18N.HEATER, m_inletControl.Setpoints.Temperature.State, m_inletControl.Setpoints.Temperature.InitialValue, UnitsTypes.TEMPERATURE, true));
         }
         catch
         {
         }

      }
      return text.ToString();
   }
}

}
