/*
 * Provides the PTV inlet model on top of GCInlet: the editor name and metadata, import and export
 * that defer to the base, and pneumatics, cryo, audit and report behaviour specific to this inlet.
 * When a pneumatics update arrives, the base update runs first and then flow values are
 * recalculated with pressure as the changed quantity. Audit comparison and both report builders
 * share one pattern. Heater temperature ramps are included only when a heater is present, vent
 * flow and vent pressure only in Vent mode, and splitter and cryo data always.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.UIShared;
using Agilent.Analytical.GC7890.GCModel.Reporting;
using Agilent.Analytical.GC7890.GCModel.AuditTrail;

namespace Agilent.Analytical.GC7890.GCModel
{
   /// <summary>
   /// Defines a PTV Inlet
   /// </summary>
   public class PTVInlet : GCInlet
   {
      /// <summary>
      /// Constructor
      /// </summary>
      public PTVInlet(int id, GC_ConfigurationFixedInlet fixedConfig, GC_InletInfo variableConfig)
         :base(id, fixedConfig, variableConfig)
      {
      }

      /// <summary>
      /// Name of the Editor for this module
      /// </summary>
      public override string EditorControl
      {
         // Fully qualified type name of the method editor control for this inlet.
         get { return "Agilent.Analytical.GC7890.GCModel.PTVMethodControl"; }
      }

      /// <summary>
      /// WS Metadata for this inlet.
      /// </summary>
      public override InletMetadataType Metadata()
      {
         return WSMetadata.Supplier.Current.Inlet.PTV;
      }

      /// <summary>
      /// Export to WS Configuration
      /// </summary>
      public override void ExportToContract(GC_Configuration config)
      {
         base.ExportToContract(config);
      }

      /// <summary>
      /// Export to WS Method
      /// </summary>
      public override void ExportToContract(Method method)
      {
         base.ExportToContract(method);
      }

      /// <summary>
      /// Import from WS Configuration
      /// </summary>
      public override void ImportFromContract(GC_Configuration config)
      {
         base.ImportFromContract(config);
      }

      public override void ImportFromContract(Method method)
      {
          base.ImportFromContract(method);
      }
      #region Communications
      #region Pneumatics

      public override void UpdatePneumatics(Pneumatics pfv, int channel)
      {
         base.UpdatePneumatics(pfv, channel);
         // Runs after the base update and recalculates flows with pressure marked as the changed
         // input.
         UpdateFlowValues(FlowCalcChange.FCCPressure, pfv, 0d);
      }

      /// <summary>
      /// Every channel is accepted; the channel argument is not examined.
      /// </summary>
      public override bool AcceptsInFlow(int channel)
      {
         return true;
      }

      public override String ToString()
      {
         return base.ToString();
      }
      #endregion //Pneumatics
      #endregion //Communications
      #region Supplies

      public override bool HasCryo
      {
         // Comes from the fixed configuration, so it does not vary with the loaded method.
         get { return FixedConfiguration.CryoPresent; }
      }

      #endregion

      #region Status
      #region Reporting
      #region Compare

      public override IEnumerable<AuditTrailEntryType> GetAuditTrail(GCComponent other)
      {
          // Copies the base differences into a list so that PTV-specific entries can be appended
          // to them.
          List<AuditTrailEntryType> diffs = new List<AuditTrailEntryType>(base.GetAuditTrail(other));
          // If the other component is not a PTVInlet, only the base differences are returned.
          if (other is PTVInlet)
          {
              PTVInlet oPTVInlet = other as PTVInlet;
              // Ramps are compared only when both inlets have a heater. The entry label is the
              // connection name followed by the localized temperature text.
              if (HasHeater && oPTVInlet.HasHeater)
              {
                  diffs.AddRange(CompareTemperatureRamps(
                     ConnectionX() + " " + u18N.TEMPERATURE,
                     m_inletControl.Setpoints.Temperature,
                     oPTVInlet.m_inletControl.Setpoints.Temperature));
              }

              // Vent settings are compared only when both inlets are in Vent mode. If only one of
              // them is venting, no vent entry is produced.
              if (this.m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.Vent &&
                  oPTVInlet.m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.Vent)
              {
                  GasChromatograph.ListAccumulate(diffs, AuditTrailEntryType.CompareDoubleSetpoints(u18N.VENT_FLOW,
                                                 this.m_inletControl.Setpoints.Operation.VentFlow,
                                                 oPTVInlet.m_inletControl.Setpoints.Operation.VentFlow,
                                                 UnitsTypes.Flow));

                  // Vent pressure and vent time are combined into one formatted string for each
                  // inlet. A change in either value then shows up as a single vent-pressure
                  // difference.
                  String thisVentParameter = new ParameterType("VENT_PRESSURE",
                                                               this.m_inletControl.Setpoints.Operation.VentPressure,
                                                               UnitsTypes.Pressure,
                                                               u18N.UNTIL,
                                                               this.m_inletControl.Setpoints.Operation.VentTime,
                                                               UnitsTypes.Time).Value;

                  String otherVentParameter = new ParameterType("VENT_PRESSURE",
                                                                oPTVInlet.m_inletControl.Setpoints.Operation.VentPressure,
                                                                UnitsTypes.Pressure,
                                                                u18N.UNTIL,
                                                                oPTVInlet.m_inletControl.Setpoints.Operation.VentTime,
                                                                UnitsTypes.Time).Value;
                  // Uses a string comparison because the two sides are already formatted text, not
                  // numbers.
                  GasChromatograph.ListAccumulate(diffs, AuditTrailEntryType.CompareStringSetpoints(u18N.VENT_PRESSURE,
                                                 thisVentParameter,
                                                 otherVentParameter));
              }

              // Splitter and cryo differences are added for any PTV peer, whatever its mode.
              diffs.AddRange(CompareSplitterParameters(other as GCInlet));
              diffs.AddRange(CompareCryoParameters(other as GCInlet));
          }

          return diffs;
      }

      #endregion //Compare
      #region Report Data
      public override SectionType ReportParametersX()
      {
          SectionType section = base.ReportParametersX();
          // If the base returns no section, or no inlet control is loaded, the base result is
          // returned unchanged.
          if (section != null && m_inletControl != null)
          {
              var parameters = new List<ParameterType>(section.Parameter);
              if (HasHeater)
              {
                  // Assigns a new array holding only the temperature section. Any sub-sections the
                  // base section had are replaced.
                  section.Section = new SectionType[] { SectionType.MakeTemperatureSection(m_inletControl.Setpoints.Temperature) };
              }

              parameters.AddRange(ReportSplitterParametersX());

              // Mirrors the vent check in the audit comparison, so vent parameters appear only in
              // Vent mode.
              if (m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.Vent)
              {
                  parameters.Add(new ParameterType("VENT_FLOW",
                                              UnitsTypes.Flow,
                                              m_inletControl.Setpoints.Operation.VentFlow));
                  parameters.Add(new ParameterType("VENT_PRESSURE",
                                              m_inletControl.Setpoints.Operation.VentPressure,
                                              UnitsTypes.Pressure,
                                              u18N.UNTIL,
                                              m_inletControl.Setpoints.Operation.VentTime,
                                              UnitsTypes.Time));
              }
             parameters.AddRange(ReportCryoParametersX());
             // Liner information is added through ListAccumulate, not AddRange.
             GasChromatograph.ListAccumulate(parameters, ReportLinerInfo());
             // Writes the combined list back, replacing the parameter array the base produced.
             section.Parameter = parameters.ToArray();
          }

          return section;
      }

      /// <summary>
      /// Builds the plain-text form of the same report, with items in the same order as the
      /// structured section.
      /// </summary>
      public override String ReportParameters()
      {
         StringBuilder parameters = new StringBuilder();
         parameters.Append(base.ReportParameters());

         // With no inlet control, only the base text is returned. An exception in the block stops
         // it early and discards the exception, while text appended before the failure is kept.
         if (m_inletControl != null) try
         {
             if (HasHeater)
             {
                 parameters.AppendLine(fmtTemperatureRamp(m_inletControl.Setpoints.Temperature)); 
             }
             parameters.Append(ReportSplitterParameters());
             if (m_inletControl.Setpoints.Operation.Mode == InletMethodSetpointsOperationMode.Vent)
             {
                 parameters.AppendLine(GCComponent.Format_One_Param(u18N.VENT_FLOW, m_inletControl.Setpoints.Operation.VentFlow, u18N.ML_PER_MIN));
                 parameters.AppendLine(GCComponent.Format_P1_Sep_P2(
                    u18N.VENT_PRESSURE, m_inletControl.Setpoints.Operation.VentPressure, UnitsTypes.Pressure,
                    u18N.UNTIL, m_inletControl.Setpoints.Operation.VentTime, UnitsTypes.Time));
             }
             parameters.Append(ReportCryoParameters());
         }
         catch { }

         // Returns the base text together with whatever PTV lines were appended.
         return parameters.ToString();
      }
      #endregion //Report Data
      #endregion //Reporting
      #endregion //Status
   }
}
