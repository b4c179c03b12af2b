/*
 * Specializes GCInlet for an inlet that adds splitter parameters to the base audit trail and
 * reports. Outside Normal operation mode, it also adds the VI inject time. Import, export and
 * ToString defer to the base class. Pneumatic updates additionally recompute flow values with
 * pressure as the changed quantity.
 */
using System.Collections.Generic;

using Agilent.Analytical.UIShared;
using ContractType = Agilent.Analytical.WS7890.Client;
using MethodControl = Agilent.Analytical.GC7890.GCModel;

namespace Agilent.Analytical.GC7890.GCModel
{
public class VolatilesInlet :  GCInlet
{

   public VolatilesInlet(int id, ContractType.GC_ConfigurationFixedInlet fixedConfig, ContractType.GC_InletInfo variableConfig)
      : base(id, fixedConfig, variableConfig)
   {}
   /// <summary>
   /// Names the editor control type as a fully qualified string.
   /// </summary>
   public override string EditorControl
   {
      get { return "Agilent.Analytical.GC7890.GCModel.VOLMethodControl"; }
   }
   public override ContractType.InletMetadataType Metadata()
   {
      return WSMetadata.Supplier.Current.Inlet.VI;
   }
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

   public override void UpdatePneumatics(Pneumatics pfv, int channel)
   {
      base.UpdatePneumatics(pfv, channel);
      // Runs after the base update, treating pressure as the input that changed.
      UpdateFlowValues(FlowCalcChange.FCCPressure, pfv, 0.0);
   }
   public override string ToString()
   {
      return base.ToString();
   }

   public override IEnumerable<AuditTrail.AuditTrailEntryType> GetAuditTrail(GCComponent other)
   {
      // Starts from the base entries for any component; splitter comparisons are added only
      // against another inlet of this type.
      List<AuditTrail.AuditTrailEntryType> items = new List<AuditTrail.AuditTrailEntryType>(base.GetAuditTrail(other));
      if (other is VolatilesInlet)
      {
         VolatilesInlet theOther = other as VolatilesInlet;
         items.AddRange(CompareSplitterParameters(other as GCInlet));
         // Inject time is compared only when both inlets are outside Normal mode; if just one is,
         // no inject time entry appears.
         if ((m_inletControl.Setpoints.Operation.Mode != ContractType.InletMethodSetpointsOperationMode.Normal) &&
             (theOther.m_inletControl.Setpoints.Operation.Mode != ContractType.InletMethodSetpointsOperationMode.Normal))
         {
            GasChromatograph.ListAccumulate(items, AuditTrail.AuditTrailEntryType.CompareDoubleSetpoints(ConnectionX() + " " + u18N.VIInjectTime, m_inletControl.Setpoints.Operation.VIInjectTime, theOther.m_inletControl.Setpoints.Operation.VIInjectTime, UnitsTypes.TIME));
         }

      }
      return items;
   }

   public override Reporting.SectionType ReportParametersX()
   {
      Reporting.SectionType section = base.ReportParametersX();
      // A null base section, or missing inlet control, returns the base result unchanged.
      if ((section != null) && (m_inletControl != null))
      {
         List<Reporting.ParameterType> parameters = new List<Reporting.ParameterType>(section.Parameter);
         parameters.AddRange(ReportSplitterParametersX());
         if (m_inletControl.Setpoints.Operation.Mode != ContractType.InletMethodSetpointsOperationMode.Normal)
         {
            parameters.Add(new Reporting.ParameterType("VIInjectTime", UnitsTypes.TIME, m_inletControl.Setpoints.Operation.VIInjectTime));
         }
         section.Parameter = parameters.ToArray();
      }
      return section;
   }

   public override string ReportParameters()
   {
      System.Text.StringBuilder text = new System.Text.StringBuilder();
      text.Append(base.ReportParameters());
      if (m_inletControl != null)
      {
         // An exception stops further additions but keeps the base text and anything already
         // appended.
         try
         {
            text.Append(ReportSplitterParameters());
            if (m_inletControl.Setpoints.Operation.Mode != ContractType.InletMethodSetpointsOperationMode.Normal)
            {
               text.AppendLine(Format_One_ParamEx(u18N.VIInjectTime, m_inletControl.Setpoints.Operation.VIInjectTime, UnitsTypes.TIME, true));
            }
         }
         catch
         {
         }
      }
      return text.ToString();
   }
}

}
