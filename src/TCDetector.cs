/*
 * Represents a detector whose contract import and export, text output and general setup come from
 * the base detector. It adds the reference flow, makeup flow, negative polarity and filament
 * setpoints to the text and structured reports and to audit comparisons. It also caps makeup flow
 * when the makeup gas is hydrogen. It has no fuel supply.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.UIShared;
using WSMetadata.Extensions;

namespace Agilent.Analytical.GC7890.GCModel
{
	public class TCDetector : GCDetector
	{
		const double MAX_H2_MAKEUP_FLOW = 18.0;

		public TCDetector(int id, GC_ConfigurationFixedDetector fixedConfig, VariableConfigurationDetector variableConfig)
			:base(id, fixedConfig, variableConfig)
		{
		}

		#region IGCComponent Members

		public override String EditorControl
		{
			// Returns the full type name of the method editor control as a string.
			get { return "Agilent.Analytical.GC7890.GCModel.TCDMethodControl"; }
		}

		/// <summary>
		/// These overrides only delegate to the base detector and add no behavior of their own.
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

		public override string ToString()
		{
			return base.ToString();
		}

		#endregion

		#region Methods members
		public override bool HasFuel
		{
			get { return false; }
		}
		#endregion

		#region Reporting.ReportParameters
		/// <summary>
		/// Report order is reference flow, makeup flow, negative polarity, then filament.
		/// MoreDetectorParamsX keeps the same order with stable ids.
		/// </summary>
		public override string MoreDetectorParams()
		{
			var sb = new StringBuilder();

			sb.AppendLine(GCComponent.FormatOnOffValEx(u18N.REF_FLOW,
				m_method.Setpoints.Utility, m_method.Setpoints.UtilityFlow, UnitsTypes.mLperMin, true));
			sb.Append(ReportMakeupFlow());
			sb.AppendLine(GCComponent.FormatOnOffValEx(u18N.NEG_POLARITY,
				(m_method.Setpoints.State == DetectorMethodSetpointsState.on_negative) ? OnOffState.on : OnOffState.off,
				-1.0, default(UnitsTypes), false));
			sb.AppendLine(GCComponent.FormatOnOffValEx(u18N.FILAMENT, m_method.Setpoints.Electronics, -1.0, default(UnitsTypes), false));

			return sb.ToString();
		}

		public override Reporting.ParameterType[] MoreDetectorParamsX()
		{
			var entries = new List<Reporting.ParameterType>();
			entries.Add(Reporting.ParameterType.ParameterOnOff("REF_FLOW",
				m_method.Setpoints.Utility, m_method.Setpoints.UtilityFlow, UnitsTypes.mLperMin));
			entries.AddRange(ReportMakeupFlowX());
			entries.Add(Reporting.ParameterType.ParameterOnOff("NEG_POLARITY", 
                (m_method.Setpoints.State == DetectorMethodSetpointsState.on_negative) ? OnOffState.on : OnOffState.off,
				-1.0, default(UnitsTypes)));
			entries.Add(Reporting.ParameterType.ParameterOnOff("FILAMENT", m_method.Setpoints.Electronics, -1.0, default(UnitsTypes)));
			return entries.ToArray();
		}
		#endregion
		#region Audit Trail Members
		/// <summary>
		/// Returns an empty list when the other detector is of a different type. Unlike the
		/// reports, this also compares carrier flow correction.
		/// </summary>
		public override IEnumerable<AuditTrail.AuditTrailEntryType> CompareMoreDetectorParams(GCDetector o)
		{
			var entries = new List<AuditTrail.AuditTrailEntryType>();

			if (o is TCDetector)
			{
				TCDetector tcd = o as TCDetector;
				GasChromatograph.ListAccumulate(entries,
					AuditTrail.AuditTrailEntryType.CompareOnOffSetpoints(this.NameX() + " " + u18N.REF_FLOW,
						m_method.Setpoints.Utility, m_method.Setpoints.UtilityFlow,
						tcd.m_method.Setpoints.Utility, tcd.m_method.Setpoints.UtilityFlow,
						UnitsTypes.mLperMin));
				entries.AddRange(CompareMakeupFlow(o));
				entries.AddRange(CompareCarrierFlowCorrection(o));
				GasChromatograph.ListAccumulate(entries,
					AuditTrail.AuditTrailEntryType.CompareOnOffSetpoints(this.NameX() + " " + u18N.NEG_POLARITY,
						(m_method.Setpoints.State == DetectorMethodSetpointsState.on_negative) ? OnOffState.on : OnOffState.off,
						(tcd.m_method.Setpoints.State == DetectorMethodSetpointsState.on_negative) ? OnOffState.on : OnOffState.off));
				GasChromatograph.ListAccumulate(entries,
					AuditTrail.AuditTrailEntryType.CompareOnOffSetpoints(this.NameX() + " " + u18N.FILAMENT,
						m_method.Setpoints.Electronics, tcd.m_method.Setpoints.Electronics));
			}
			return entries;
		}
		#endregion
		public override double MaxMakeupFlow
		{
			get
			{
				// A null variable configuration, or any makeup gas other than H2, falls back to
				// the base maximum.
				if (m_variableConfig != null && m_variableConfig.MakeupGas == GasID.H2)
				{
					return TCD.H2MakeupFlowMaximum;
				}
				else
				{
					return base.MaxMakeupFlow;
				}
			}
		}
	}
}
