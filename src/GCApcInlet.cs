/*
 * Models one auxiliary pressure-control module with three gas channels. It holds the module's
 * fixed and variable configuration and one pressure method entry per channel, and turns them into
 * contract data, text and structured reports, audit entries and a signal tree. Module m_id owns a
 * contiguous block: method slots 3*m_id to 3*m_id+2, connection ids from APC1 + 3*m_id, and signal
 * channels numbered from 3*m_id+1. The reporting, audit and ramp members read m_auxMethod entries,
 * so method data should be imported through ImportFromContract(Method) before they are used.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.UIShared;

namespace Agilent.Analytical.GC7890.GCModel
{
	public class GCApcInlet : GCGasSource
	{
		protected PoP_DeviceInfo m_fixedConfig;
		protected APCInfoType m_ApcInfo;
		/// <summary>
		/// One entry per channel, indexed 0 to 2, copied to and from this module's three slots in
		/// the method's AuxPressure array.
		/// </summary>
		protected AuxPressureMethod[] m_auxMethod;
		/// <summary>
		/// Display names per channel: connection display text at first, replaced by non-empty
		/// labels in ApplyLabels.
		/// </summary>
		protected string[] m_channelNames;

		public GCApcInlet(int id, PoP_DeviceInfo fixedConfig, APCInfoType variableConfig) : base(id, String.Empty) 
		{
			m_type = DeviceTypeID.APC;
			m_fixedConfig = fixedConfig;
			m_ApcInfo = variableConfig;
			// Both arrays are sized from NumberOfChannels, so they match the bounds that
			// VerifyChannel enforces.
			m_auxMethod = new AuxPressureMethod[NumberOfChannels];
			m_channelNames = new String[NumberOfChannels];

			for(int i = 0; i < NumberOfChannels; i++)
			{
				m_channelNames[i] = GCLists.ConnectionIds.Display(ConnectionId(i));
			}
		}

		public override void ExportToContract(GC_Configuration config)
		{
			// Writes into this module's slot m_id of the APC arrays, which must already hold at
			// least m_id+1 entries.
			config.Fixed.APC[m_id] = m_fixedConfig;
			config.Variable.APC[m_id] = m_ApcInfo;
		}

		public override void ExportToContract(Method method)
		{
			if (method == null || method.GC == null) return;
			if (method.GC.AuxPressure == null)
			{
				// When the method has no aux pressure array yet, nine entries are created, which
				// is room for modules 0 to 2 at three slots each.
				method.GC.AuxPressure = new AuxPressureMethod[]
					{
						new AuxPressureMethod(), new AuxPressureMethod(), new AuxPressureMethod(),
						new AuxPressureMethod(), new AuxPressureMethod(), new AuxPressureMethod(),
						new AuxPressureMethod(), new AuxPressureMethod(), new AuxPressureMethod()
					};
			}
			// Module m_id owns slots 3*m_id to 3*m_id+2. For example, m_id 1 uses slots 3, 4 and
			// 5. With nine entries, m_id 3 would need slot 11, so it returns without writing.
			if ((3 * m_id) + 2 >= method.GC.AuxPressure.Length) return;  // avoid crash if method.gc.AuxPressure doesn't have the needed entries

			method.GC.AuxPressure[(m_id * 3) + 0] = m_auxMethod[0];
			method.GC.AuxPressure[(m_id * 3) + 1] = m_auxMethod[1];
			method.GC.AuxPressure[(m_id * 3) + 2] = m_auxMethod[2];
		}

		public override void ImportFromContract(GC_Configuration config)
		{
			m_fixedConfig = config.Fixed.APC[m_id];
			m_ApcInfo = config.Variable.APC[m_id];
		}

		public override void ImportFromContract(Method method)
		{
			if (method == null || method.GC == null || method.GC.AuxPressure == null) return;
			// This relies on the same 3*m_id layout as the export, and like it skips a short array.
			if ((3 * m_id) + 2 >= method.GC.AuxPressure.Length) return;
			m_auxMethod[0] = method.GC.AuxPressure[(m_id * 3) + 0];
			m_auxMethod[1] = method.GC.AuxPressure[(m_id * 3) + 1];
			m_auxMethod[2] = method.GC.AuxPressure[(m_id * 3) + 2];
		}

		public override string ToString()
		{
			// Reads the gas of channels 0 to 2 directly, so m_ApcInfo must hold at least three
			// channels.
			return base.ToString() + String.Format(" Carrier gases are {0}, {1}, {2}",
				m_ApcInfo.Channel[0].Gas.ToString(), m_ApcInfo.Channel[1].Gas.ToString(), m_ApcInfo.Channel[2].Gas.ToString());
		}

		public override void ApplyLabels(GCComponent.CPLabel cpLabel)
		{
			for (int i = 0; i < NumberOfChannels; i++)
			{
				// Each channel's label tag sits two apart from the next, counted across all
				// modules. For example, m_id 1 and channel 2 give APCGas0 + 2*(3+2) = APCGas0 +
				// 10.
				int iTag = (int) LabelTag.APCGas0 + (2 * (m_id * NumberOfChannels + i));
				string label = cpLabel.Get(iTag);
				if (!String.IsNullOrEmpty(label)) m_channelNames[i] = label;
			}
		}

		// for now assume 3 gas channels, connected to pressure aux
		#region Reporting.ReportParameters members

		public override string ReportParameters()
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < NumberOfChannels; i++)
			{
				// Puts a line break between channel blocks, but not before the first or after the
				// last.
				if (i != 0) sb.AppendLine();
				PneumaticConnectionEnum connectionId = ConnectionId(i);
				int column = GetConnectedColumn(connectionId);
				// The stored column index is zero-based, so column 0 is shown as "Column 1".
				if (column >= 0) //hookup to column
				{
					sb.AppendFormat("{1}: Supplies Column {2}{0}", Environment.NewLine, Description(i), column + 1);
				}
				else
				{
					sb.AppendLine(Description(i));
				}

				bool determinesReadiness = m_auxMethod[i].DeterminesReadiness;
				GCComponent.ReportDeterminesReadiness(determinesReadiness, ref sb);

				// The pressure ramp is listed only for channels that do not feed a column.
				if (column < 0)
				{
					GasChromatograph.SBAccumulate(sb, fmtPneumaticRamp(ColumnFlowModeEnum.numeric, m_auxMethod[i].Pressure));
				}
			}
			return sb.ToString();
		}

		public override Reporting.SectionType ReportParametersX()
		{
			// The section id depends on Id. Positions outside 0 to 2 map to the none module id.
			SignalSourceModuleID signalSourceModuleId = AuxSignalModuleId(this.Id);
			var section = new Reporting.SectionType()
				{
					ID = signalSourceModuleId.ToString(),
					Name = GCLists.SignalModuleIds.Display(signalSourceModuleId),
					Section = Utility.NewArray<Reporting.SectionType>(NumberOfChannels)
				};
			for (int i = 0; i < NumberOfChannels; i++)
			{
				PneumaticConnectionEnum connectionId = ConnectionId(i);
				section.Section[i].ID = connectionId.ToString();
				section.Section[i].Name = Description(i);

				var parameter = new List<Reporting.ParameterType>();
				GasChromatograph.ListAccumulate(parameter, GCComponent.ReportDeterminesReadinessX(m_auxMethod[i].DeterminesReadiness));
				int column = GetConnectedColumn(connectionId);
				if (column >= 0) //hookup to column
				{
					parameter.Add(new Reporting.ParameterType()
					                  {ID = "SUPPLIES_COLUMN", Name = Description(i),
					                   Value = String.Format(u18N.FMT_SUPPLIES_COLUMN, column + 1)});
				}
				else
				{
					// An unconnected channel gets a nested pneumatic section for its pressure
					// ramp. A connected channel instead gets the SUPPLIES_COLUMN parameter added
					// below.
					section.Section[i].Section = new[] {
					                              Reporting.SectionType.MakePneumaticSection(
					                              	ColumnFlowModeEnum.numeric,
					                              	m_auxMethod[i].Pressure)
					                              };
				}
				// Parameter stays unset when nothing was collected for this channel.
				if (parameter.Count > 0) section.Section[i].Parameter = parameter.ToArray();
			}
			return section;
		}

		public override string GCConfigurationParameters()
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < NumberOfChannels; i++)
			{
				sb.AppendLine(ChannelName(i));
			}
			return sb.ToString();
		}

		public override Reporting.SectionType GCConfigurationParametersX()
		{
			var section = new Reporting.SectionType();
			var table = new Reporting.TableType();
			section.ID = "APC";
			section.Name = u18N.APC;
			table.ID = "CHANNELS";
			table.Name = u18N.CHANNELS;
			var rows = new List<Reporting.RowType>();
			for (int i = 0; i < NumberOfChannels; i++)
			{
				var row = new Reporting.RowType();
				row.RowIndex = i;
				row.Parameter = new[] { new Reporting.ParameterType("CHANNEL", ChannelName(i)) };
				rows.Add(row);
			}
			table.Row = rows.ToArray();
			section.Table = new[] { table };
			return section;
		}

		#endregion

		#region Audit Trail Members
		public override IEnumerable<AuditTrail.AuditTrailEntryType> GetAuditTrail(GCComponent other)
		{
			// Only another APC module at the same position is compared channel by channel.
			// Anything else falls back to the base comparison.
			if (!(other is GCApcInlet)) return base.GetAuditTrail(other);
			var apc = other as GCApcInlet;
			if (m_id != apc.m_id) return base.GetAuditTrail(other);

			var lOut = new List<AuditTrail.AuditTrailEntryType>();
			// Iterates to the larger channel count, so the Added and Deleted branches apply only
			// when the two modules report different counts.
			int nMax = Math.Max(NumberOfChannels, apc.NumberOfChannels);
			String sName = m_name;
			for (int i = 0; i < nMax; i++)
			{
				sName = ChannelName(i);
				if (i >= NumberOfChannels && i < apc.NumberOfChannels)
				{
					lOut.Add(new AuditTrail.AuditTrailEntryType(AuditTrail.OperationEnum.Added, String.Format(u18N.FMT_AUDIT_TRAIL_ADDED,
						sName, String.Empty)));
				}
				if (i < NumberOfChannels && i >= apc.NumberOfChannels)
				{
					lOut.Add(new AuditTrail.AuditTrailEntryType(AuditTrail.OperationEnum.Deleted, String.Format(u18N.FMT_AUDIT_TRAIL_DELETED,
						sName)));
				}
				if (i < NumberOfChannels && i < apc.NumberOfChannels)
				{
					GasChromatograph.ListAccumulate(lOut, AuditTrail.AuditTrailEntryType.CompareStringSetpoints(sName, Description(i), apc.Description(i)));

					String s = String.Empty, s2 = String.Empty;
					var id = ConnectionId(i);
					int col = GetConnectedColumn(id);
					var id2 = apc.ConnectionId(i);
					int col2 = apc.GetConnectedColumn(id2);
					// As in the reports, any value of 0 or more is a connection to that column.
					if (col >= 0) s = String.Format(u18N.FMT_SUPPLIES_COLUMN, col + 1);
					if (col2 >= 0) s2 = String.Format(u18N.FMT_SUPPLIES_COLUMN, col2 + 1);
					GasChromatograph.ListAccumulate(lOut, AuditTrail.AuditTrailEntryType.CompareStringSetpoints(sName, s, s2));

					GasChromatograph.ListAccumulate(lOut, AuditTrail.AuditTrailEntryType.CompareBoolSetpoints(sName + " " + u18N.DETERMINES_READINESS,
                        m_auxMethod[i].DeterminesReadiness, apc.m_auxMethod[i].DeterminesReadiness));
					// Pressure ramps are compared only when neither side feeds a column.
					if (col < 0 && col2 < 0) // don't compare pressure program if supplies flow to Column, am comparing column's setpoints
					{
						lOut.AddRange(ComparePneumaticRamps(sName, ColumnFlowModeEnum.numeric, m_auxMethod[i].Pressure,
                            ColumnFlowModeEnum.numeric, apc.m_auxMethod[i].Pressure));
					}
				}
			}
			return lOut;
		}

		#endregion

		#region Methods Members
		public override int NumberOfChannels
		{
			get { return 3; }
		}

		public override bool IsAuxChannel(int channel)
		{
			return true;
		}

		public override void SetState(int channel, OnOffState state)
		{
			// Only non-off states are copied onto the ramp. An off request leaves the ramp's state
			// unchanged, and nothing happens when no ramp is set.
			if (state != OnOffState.off && m_auxMethod[channel].Pressure != null) 
                m_auxMethod[channel].Pressure.State = state;
		}
		public override OnOffState GetState(int channel)
		{
			// With no pressure ramp set, the channel counts as on.
			if (m_auxMethod[channel].Pressure != null) return m_auxMethod[channel].Pressure.State;
			return OnOffState.on;
		}
		public void VerifyChannel(int channel)
		{
			// Accepts only 0 to NumberOfChannels-1, which is 0 to 2 for this class.
			if (channel < 0 || channel >= NumberOfChannels)
			{
				throw new ArgumentOutOfRangeException(
					"APC channels must be 0..2 -- channel requested was: " +
					channel.ToString());
			}
		}
		public override GasID Gas(int channel)
		{
			VerifyChannel(channel);
			return m_ApcInfo.Channel[channel].Gas;
		}
		public override void SetGas(GasID id, int channel)
		{
			VerifyChannel(channel);
			m_ApcInfo.Channel[channel].Gas = id;
		}
		public override double GetPressure(int channel)
		{
			VerifyChannel(channel);
			return m_auxMethod[channel].Pressure.InitialValue;
		}
		public override RampControl GetRamp(int channel, ref ColumnFlowModeEnum mode)
		{
			VerifyChannel(channel);
            RampControl ramp = m_auxMethod[channel].Pressure;
			// Mode is numeric only when both the control and its Ramp exist. Otherwise it is off,
			// and the control may still be returned.
			mode = (ramp != null && ramp.Ramp != null) ? ColumnFlowModeEnum.numeric : ColumnFlowModeEnum.off;
			return ramp;
		}
		public override void SetRamp(RampControl ramp, int channel, ColumnFlowModeEnum mode)
		{
			// An incoming ramp marked off takes the channel's current state instead. For example,
			// with no ramp stored yet, GetState returns on, so the new ramp is stored as on.
			if (ramp != null) if (ramp.State == OnOffState.off) ramp.State = GetState(channel);
            m_auxMethod[channel].Pressure = ramp;
		}
		public override void UpdatePneumatics(Pneumatics pfv, int channel)
		{
			// Stores the supplied Pin as the channel's initial pressure, which GetPressure then
			// returns.
			m_auxMethod[channel].Pressure.InitialValue = pfv.Pin;
		}
		public override String Description(int channel)
		{
			VerifyChannel(channel);
			return String.Format("{0} {1}", m_channelNames[channel], GCLists.GasIds.Display(Gas(channel)));
		}
		public override String ChannelName(int channel)
		{
			VerifyChannel(channel);
			return m_channelNames[channel];
		}
		public override PneumaticConnectionEnum ConnectionId(int channel)
		{
			VerifyChannel(channel);
			// Positions continue across modules. For example, module 2, channel 1 gives position
			// 7, so the id is APC1 + 7.
			int position = m_id * NumberOfChannels + channel;
			// N.B. no consistency work here -- for now, PneumaticConnectionEnum and APC positions must match up.
			return (PneumaticConnectionEnum) ((int)PneumaticConnectionEnum.APC1 + position);
		}
		public AuxPressureMethod ApcMethod (int channel)
		{
			VerifyChannel(channel);
			return m_auxMethod[channel];
		}
		public static SignalSourceModuleID AuxSignalModuleId(int position)
		{
			switch (position)
			{
				case 0: return SignalSourceModuleID.APCAux1;
				case 1: return SignalSourceModuleID.APCAux2;
				case 2: return SignalSourceModuleID.APCAux3;
				default: return SignalSourceModuleID.none;
			}
		}
		public override GTreeNode<SignalSourceInfo> CreateSignalTree()
		{
			SignalSourceModuleID ssmi = AuxSignalModuleId(this.Id);
			if (ssmi == SignalSourceModuleID.none) return null;
			String sModuleName = GCLists.SignalModuleIds.Display(ssmi);

			var branchList = new List<GTreeNode<SignalSourceInfo>>();
			// Signal channel numbers are one-based and continue across modules. For example, Id 1
			// yields #4, #5 and #6.
			int startChannel = NumberOfChannels * Id + 1;
			for (uint i = 0; i < NumberOfChannels; ++i)
			{
				String chanName = String.Format("#{0} {1}", i + startChannel,
					GCLists.SignalSubSystemIds.Display(SignalSourceSubSystemID.pressure));
				branchList.Add(GasChromatograph.CreatePneumaticsTree(
					chanName, ssmi, SignalSourceSubSystemID.pressure, i));
			}
			return new GTreeNode<SignalSourceInfo>
				{
					Text = sModuleName,
					Branches = branchList
				};
		}
		#endregion
		#region Check Consistency Members
		/// <summary>
		/// Compares the three APC modules of a method's configuration against the instrument's
		/// configuration, writes a block to report for each module with errors, and returns the
		/// total error count.
		/// </summary>
		public static int CheckConsistency (
			GC_ConfigurationFixed methConfigF, VariableConfiguration methConfigV,
			GC_ConfigurationFixed gcConfigF, VariableConfiguration gcConfigV,
			StringBuilder report)
		{
			int errorCount = 0, moduleErrors;
			// When gas differences are set to be ignored, they are still written to the module's
			// temporary text but add no error.
			bool bIgnore = (GasChromatograph.IgnoreConfigDiffs & GasChromatograph.EUseMethod.Gases) != 0;

			for (int i = 0; i < 3; ++i)
			{
				moduleErrors = 0;
				StringBuilder temprpt = new StringBuilder();
				if (methConfigF.APC[i].ConfiguredForGC != gcConfigF.APC[i].ConfiguredForGC)
				{
					tsGC.TraceEvent(TraceEventType.Information, 1, "...CheckPressureAuxConsistency, Pressure Aux ConfiguredForGC not consistent");
					temprpt.AppendLine(
						String.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS
						, u18N.PRESENT
						, methConfigF.APC[i].ConfiguredForGC ? u18N.YES : u18N.NO
						, gcConfigF.APC[i].ConfiguredForGC ? u18N.YES : u18N.NO
						));
					// A mismatch in whether the module is present adds the CantChange weight
					// instead of 1.
					moduleErrors += GasChromatograph.CantChange; // can't make a module present (with flow path) from software
				}
				// Gases are checked only when the method's configuration has the module present.
				if (methConfigF.APC[i].ConfiguredForGC)
				{
					for (int ch = 0; ch < 3; ++ch)
					{
						if (methConfigV.APC[i].Channel[ch].Gas != gcConfigV.APC[i].Channel[ch].Gas)
						{
							tsGC.TraceEvent(TraceEventType.Information, 1, "...CheckPressureAuxConsistency, Pressure Aux Variable Config (Gas) not consistent");
							temprpt.AppendLine(
								String.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS
								, u18N.CHANNEL + " " + (ch + 1).ToString() + " " + u18N.GAS
								, GCLists.GasIds.Display(methConfigV.APC[i].Channel[ch].Gas)
								, GCLists.GasIds.Display(gcConfigV.APC[i].Channel[ch].Gas)
								));
							if (!bIgnore) moduleErrors += 1; // will change the carrier gas if (!bIgnore)
						}
					}
				}
				// The module's header and text reach the report only when it counted an error, so
				// ignored gas differences alone leave no trace there.
				if (moduleErrors > 0)
				{
					temprpt.Insert(0, u18N.PRESSURE + " " + u18N.AUX + " " + (i + 1).ToString() + Environment.NewLine);
					report.AppendLine(temprpt.ToString());
				}
				errorCount += moduleErrors;
			}
			return errorCount;
		}
		public static TraceSource tsGC = new TraceSource("GC7890:", SourceLevels.Verbose);
		#endregion
		public override void GetActuals(int channel, StatusEx status, out double p, out double f)
		{
			// The base call supplies both values first. Then p is replaced by this channel's
			// actual reading from the status, and f keeps the base value.
			base.GetActuals(channel, status, out p, out f);

			// and now, get more
			int module = Id;
			p = status.status.APC[module].Channel[channel].Actual;
		}
	}
}
