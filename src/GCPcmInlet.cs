/*
 * Models one pressure control module of the gas chromatograph as a two-channel gas source: channel
 * A (index 0) carries flow or pressure setpoints and a temperature ramp, and channel B (index 1)
 * carries only a pressure ramp. Its state has three parts: fixed configuration, variable
 * configuration and method setpoints. The ImportFromContract overloads fill these from contract
 * arrays indexed by the module id, and the ExportToContract overloads write them back there. Most
 * setpoint accessors dereference m_pcmMethod directly, so a method has to be imported before they
 * are used. Report, audit-trail and signal-tree methods format these values, and the static
 * CheckConsistency compares a method's configuration with the instrument's for module positions 0
 * to 2.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.UIShared;
using Agilent.Analytical.GC7890.GCModel.Reporting;

namespace Agilent.Analytical.GC7890.GCModel
	{
	/// <summary>
	/// Gas source for one module; m_id is its position (0, 1 or 2), which selects its slot in every
	/// PCM contract array and in the status actuals.
	/// </summary>
	public class GCPcmInlet : GCGasSource
		{
		#region internal data
		/// <summary>
		/// Variable configuration of the module: per-channel gas, name and channel B control mode,
		/// which CheckConsistency compares between method and instrument.
		/// </summary>
		protected GC_PCMInfo			m_PcmInfo;

		/// <summary>
		/// Fixed configuration; its EPC.ConfiguredForGC flag decides whether either report produces
		/// anything.
		/// </summary>
		protected GC_ConfigurationFixedPCM m_fixedConfig;
		
		/// <summary>
		/// Method setpoints for both channels; null until ImportFromContract(Method) finds a PCM
		/// array, and many members below dereference it without a check.
		/// </summary>
		protected PCMModuleControl	m_pcmMethod;
		/// <summary>
		/// One display name per channel; it starts from the connection-id text and is replaced by
		/// ApplyLabels wherever a label is non-empty.
		/// </summary>
		protected string[]			m_channelNames;
		#endregion

		#region constructor
		public GCPcmInlet(int id, GC_ConfigurationFixedPCM fixedConfig, GC_PCMInfo variableConfig)
			: base(id, string.Empty)
			{
			m_type = DeviceTypeID.pcm;
			m_fixedConfig = fixedConfig;
			m_PcmInfo = variableConfig; 
			// Sized by NumberOfChannels, which is fixed at 2, so indexes 0 and 1 are always valid
			// here.
			m_channelNames = new string[this.NumberOfChannels];
			for (int i = 0; i < this.NumberOfChannels; i++)
				m_channelNames[i] = GCLists.ConnectionIds.Display(ConnectionId(i));
			}
		#endregion

		#region methods
		public PCMModuleControl PcmMethod
			{
			get { return m_pcmMethod; }
			}
		public override void ExportToContract(GC_Configuration config)
			{
			// Both halves of the configuration go into the slot for this module only; the other
			// modules' slots are left as they are.
			config.Fixed.PCM[m_id] = m_fixedConfig;
			config.Variable.PCM[m_id] = m_PcmInfo;
			}
		public override void ExportToContract(Method method)
			{
			if (method == null 	|| method.GC == null)
				return;
			// When the method has no PCM array yet, one with three empty entries is created so
			// that any module position 0 to 2 can store its setpoints.
			if (method.GC.PCM == null)
				method.GC.PCM = new PCMModuleControl[]{new PCMModuleControl(), new PCMModuleControl(), new PCMModuleControl()};
			method.GC.PCM[m_id] = m_pcmMethod;
			}
		public override void ImportFromContract(GC_Configuration config)
			{
			m_fixedConfig = config.Fixed.PCM[m_id];
			m_PcmInfo = config.Variable.PCM[m_id];
			}
		public override void ImportFromContract(Method method)
			{
			// Any missing level leaves the previously imported setpoints in place rather than
			// clearing them.
			if (method == null || method.GC == null || method.GC.PCM == null)
				return;
			m_pcmMethod = method.GC.PCM[m_id];
			}
		public override void ApplyLabels(GCComponent.CPLabel cpLabel)
			{
			string label = null;
			for (int i = 0; i < NumberOfChannels; i++)
				{
				// Channel label key: PcmA (59) + 2*(module + 3*channel). Module 1, channel 1 gives
				// 59 + 2*(1+3) = 67; channel A of modules 0..2 uses 59, 61, 63 (PcmA..PcmC) and
				// channel B uses 65, 67, 69 (PcmAAux..PcmCAux).
				int labelKey = (int)CPF_LABEL_ID.PcmA + 2 * ((m_id) + 3 * i);
				// An empty or null label keeps the existing name, so unlabeled channels keep their
				// connection-id text.
				label = cpLabel.Get(labelKey);
				if (!string.IsNullOrEmpty(label))
					m_channelNames[i] = label;
				}
			}
		public override string ToString()
			{
			string s = base.ToString();
			string s1 = string.Format(" Carrier gases are: {0} & {1}",
				m_PcmInfo.ChannelA.Gas.ToString(),
				m_PcmInfo.ChannelB.Gas.ToString());
			return s + s1;
			}
		public override Agilent.Analytical.GC7890.GCModel.Reporting.SectionType ReportParametersX()
			{
			// An unconfigured module contributes no report section at all; callers get null.
			if (!m_fixedConfig.EPC.ConfiguredForGC)
				return null;
			SectionType ret = 
				new SectionType()
					{
					ID = PCMSignalModuleId(Id).ToString(),
					Name = GCLists.SignalModuleIds.Display(PCMSignalModuleId(Id)),
					Section = Utility.NewArray<SectionType>(NumberOfChannels),
					};
			for (int i = 0; i < NumberOfChannels; i++)
				{
				// Subsection IDs are "PCM0" and "PCM1", by channel index.
				ret.Section[i].ID = "PCM" + i.ToString();
				ret.Section[i].Name = this.Description(i);
				List<SectionType> subSections = new List<SectionType>();
				List<ParameterType> paramList = new List<ParameterType>();
				// Each channel gets its own readiness parameter, taken from channel A or channel B
				// of the method.
				GasChromatograph.ListAccumulate(paramList, GCComponent.ReportDeterminesReadinessX
					(
					i == 0
						? m_pcmMethod.ChannelA.DeterminesReadiness
						: m_pcmMethod.ChannelB.DeterminesReadiness
					));
				PneumaticConnectionEnum cid = ConnectionId(i);
				int column = GetConnectedColumn(cid);
				// A channel that feeds a column reports the column number (zero-based index shown
				// one-based); its ramp is reported with the column. Channel A's temperature is
				// added either way, as in the text report.
				if (column >= 0)
					{
					paramList.Add
						(
							new ParameterType()
								{
								ID = "SUPPLIES_COLUMN",
								Name = Description(i),
								Value = string.Format(u18N.FMT_SUPPLIES_COLUMN, column + 1),
								}
						);
					}
				else
					{
					ColumnFlowModeEnum mode =  0;
					RampControl ramp = theGC.GCColumns.GetRamp(column, this, i, ref mode);

					subSections.Add(SectionType.MakePneumaticSection(mode, ramp));
					}
				// Only channel A has a temperature setpoint, and it is added only when present.
				if (i == 0 && m_pcmMethod.ChannelA.Setpoints.Temperature  != null)
					subSections
						.Add(SectionType.MakeTemperatureSection(m_pcmMethod.ChannelA.Setpoints.Temperature));
				ret.Section[i].Section = subSections.ToArray();
				ret.Section[i].Parameter = paramList.ToArray();
				}
			return ret;
			}
		public override IEnumerable<Agilent.Analytical.GC7890.GCModel.AuditTrail.AuditTrailEntryType> 
			GetAuditTrail(GCComponent other)
			{
			// Other component types, and modules at a different position, fall back to the base
			// comparison instead of a channel-by-channel one.
			if (!(other is GCPcmInlet))
				return base.GetAuditTrail(other);
			GCPcmInlet pcm = other as GCPcmInlet;
			if (m_id != pcm.m_id)
				return base.GetAuditTrail(other);
			List<Agilent.Analytical.GC7890.GCModel.AuditTrail.AuditTrailEntryType> ret = 
				new List<Agilent.Analytical.GC7890.GCModel.AuditTrail.AuditTrailEntryType>();
			string path = m_name;
			// For both channels, compare the description, the column-supply text, the readiness
			// flag and, where relevant, the ramps; each comparison adds only the entries it
			// returns.
			for (int i = 0; i < 2; i++)
				{
				path = ChannelName(i);
				GasChromatograph.ListAccumulate
					(ret,
						Agilent.Analytical.GC7890.GCModel.AuditTrail.AuditTrailEntryType
							.CompareStringSetpoints(path, Description(i), pcm.Description(i)));
				string suppliedColumn = string.Empty;
				string suppliedColumn2 = string.Empty;
				PneumaticConnectionEnum cid = ConnectionId(i);
				int column = GetConnectedColumn(cid);
				PneumaticConnectionEnum cid2 = pcm.ConnectionId(i);
				int column2 = pcm.GetConnectedColumn(cid2);

				// A channel with no column gives an empty string, so a change between feeding a
				// column and not feeding one shows up as a string difference. For example, column
				// index 2 gives the supply text formatted with 3.
				suppliedColumn = (column < 0) ? string.Empty
					: string.Format(u18N.FMT_SUPPLIES_COLUMN,column + 1);
				suppliedColumn2 = (column2 < 0) ? string.Empty
					: string.Format(u18N.FMT_SUPPLIES_COLUMN,column2 + 1);
				GasChromatograph.ListAccumulate
					(ret,
						Agilent.Analytical.GC7890.GCModel.AuditTrail.AuditTrailEntryType
							.CompareStringSetpoints(path, suppliedColumn, suppliedColumn2));
				GasChromatograph.ListAccumulate
					(ret,
						Agilent.Analytical.GC7890.GCModel.AuditTrail.AuditTrailEntryType
							.CompareBoolSetpoints(path + " " + u18N.DETERMINES_READINESS,
								i == 0
									? m_pcmMethod.ChannelA.DeterminesReadiness
									: m_pcmMethod.ChannelB.DeterminesReadiness,
								i == 0
									? pcm.m_pcmMethod.ChannelA.DeterminesReadiness
									: pcm.m_pcmMethod.ChannelB.DeterminesReadiness
							)
					);
				// Pneumatic ramps are compared only when neither side feeds a column, because a
				// column's ramp is reported with that column.
				if (column < 0 && column2 < 0)
					{
					ColumnFlowModeEnum mode1 = 0;
					RampControl ramp1 = theGC.GCColumns.GetRamp(column, this, i, ref mode1);
					ColumnFlowModeEnum mode2 = 0;
					RampControl ramp2 = pcm.theGC.GCColumns.GetRamp(column2, pcm, i, ref mode2);
					
					ret
						.AddRange
							(ComparePneumaticRamps(path, mode1, ramp1, mode2, ramp2));
					}
				// Temperature ramps exist only on channel A, so they are compared once, on the
				// first pass.
				if (i == 0)
					{
					ret
						.AddRange
							(CompareTemperatureRamps(path, m_pcmMethod.ChannelA.Setpoints.Temperature,
							pcm.m_pcmMethod.ChannelA.Setpoints.Temperature));
				 	}
				}
			return ret;
			}
		public override string ReportParameters()
			{
			StringBuilder sb = new StringBuilder();
			sb.Append("");
			// With an unconfigured module, the result is the empty string.
			if (m_fixedConfig.EPC.ConfiguredForGC)
				{
				// An exception anywhere in this block is caught and ignored, so whatever text was
				// appended before it is still returned.
				try
					{
					int channel = 0;
					PneumaticConnectionEnum cid = ConnectionId(channel);
					int column = GetConnectedColumn(cid);
					if (column >= 0)
						{
						// Channel A's heading is either "Description: Supplies Column n", with n
						// one-based (index 0 prints 1), or just the description on its own line.
						sb.AppendFormat("{1}: Supplies Column {2}{0}", System.Environment.NewLine, Description(channel), column + 1);
						}
					else
						{
						sb.AppendLine(Description(channel));
						}
					ReportDeterminesReadiness
						(
						m_pcmMethod.ChannelA.DeterminesReadiness,
						ref sb
						);

					// The pneumatic ramp is printed only for a channel that does not feed a
					// column.
					if (column < 0)	// pneumatic
						{

						ColumnFlowModeEnum mode = 0;
						RampControl ramp = theGC.GCColumns.GetRamp(column, this, channel, ref mode);
						GasChromatograph.SBAccumulate(sb, fmtPneumaticRamp(mode, ramp));
						}

					// The temperature ramp is printed for channel A whether or not it feeds a
					// column, and a blank line then separates it from channel B.
					GasChromatograph.SBAccumulate(sb, fmtRampEx(u18N.TEMPERATURE, m_pcmMethod.ChannelA.Setpoints.Temperature,
												UnitsTypes.utTemperature,
												UnitsTypes.TEMPERATURE_RATE,
												UnitsTypes.utMinute));
					sb.AppendLine();

					channel = 1;
					cid = ConnectionId(channel);
					column = GetConnectedColumn(cid);
					if (column >= 0)
						{
						// Channel B's column line ends with two newlines, unlike channel A's.
						sb.AppendFormat("{1}: Supplies Column {2}{0}{0}", System.Environment.NewLine, Description(channel), column + 1);
						}
					else
						{
						sb.AppendLine(Description(channel));
						}
					ReportDeterminesReadiness
						(
						m_pcmMethod.ChannelB.DeterminesReadiness,
						ref sb
						);

					// Channel B is always reported as pressure-programmed, and only when its
					// pressure ramp exists.
					if (column < 0 && m_pcmMethod.ChannelB.Pressure != null)	// pneumatic
						{
						sb.AppendLine(fmtPneumaticRamp(ColumnFlowModeEnum.euPressureProgrammed, m_pcmMethod.ChannelB.Pressure));
						}
					}
				catch{ }
				}
			return sb.ToString();
			}
		public override SectionType GCConfigurationParametersX()
			{
			SectionType ret = new SectionType();
			TableType paramTable = new TableType();
			ret.ID = "PCM";
			ret.Name = u18N.PCM;
			paramTable.ID = "CHANNELS";
			paramTable.Name = u18N.CHANNELS;

			List<RowType> rowList = new List<RowType>();
				// One table row per channel, each holding just the channel's display name.
				for (int i = 0; i < this.NumberOfChannels; ++i)
					{
					RowType row = new RowType();
					row.RowIndex = i;
					row.Parameter =
						new ParameterType[]
							{
							new ParameterType("CHANNEL", this.ChannelName(i)),
							};
					rowList.Add(row);
					}
				paramTable.Row = rowList.ToArray();
			ret.Table = new TableType[]{paramTable};
			return ret;
			}
		public override string GCConfigurationParameters()
			{
		// Both channel names, each on its own line.
		return
			this.ChannelName(0) + Environment.NewLine
            + this.ChannelName(1) + Environment.NewLine;
			}
		#region private methods

		private string FormatPCM()
			{
			// Gives null for a module position outside 0 to 2, which has no signal module.
			SignalSourceModuleID ssmid = PCMSignalModuleId(Id);
			if (ssmid == SignalSourceModuleID.ssmNoSignalSource)
				return null;

			return GCLists.SignalModuleIds.Display(ssmid);
			}
		private string FormatChannelBMode( )
			{
			string strChannelB = "";			
			// Maps channel B's configured control mode to its display text; Undefined, and any
			// value not listed, gives an empty string.
			PressureControlModeID pressureMode = this.m_PcmInfo.ChannelB.ControlMode;

			switch( pressureMode )
				{
				case PressureControlModeID.BackPressure:
					strChannelB = u18N.BACK_PRESSURE;
					break;

				case PressureControlModeID.ForwardFlow:
					strChannelB = u18N.FORWARD_FLOW;
					break;

				case PressureControlModeID.ForwardPressure:
					strChannelB = u18N.FORWARD_PRESSURE;
					break;

				case PressureControlModeID.Undefined:
					strChannelB = "";
					break;
				}
			return strChannelB;
			}
		#endregion
		public string FormatName(int channel)
			{
			// Channel names come from the variable configuration here, not from m_channelNames, so
			// ApplyLabels does not affect them.
			switch(channel)
				{
				case 0:
					return m_PcmInfo.ChannelA.Name;
				case 1:
					return m_PcmInfo.ChannelB.Name;
				default:
					// Every other channel value is out of range 0 to 1, so VerifyChannel throws
					// and the empty return is not reached.
					VerifyChannel(channel);
					return "";
				}
			}
		public override int NumberOfChannels
			{
			get { return 2; }
			}
		public override bool IsAuxChannel(int channel)
			{
			VerifyChannel(channel);
			// Channel B (index 1) is the auxiliary channel.
			return channel > 0 ;
			}
		public override bool DoesFlowControl(int channel)
			{
			// Only channel A controls flow; any other value, including out-of-range ones, gives
			// false without validation.
			return channel == 0;
			}
		public override InletMetadataType Metadata()
			{
			return WSMetadata.Supplier.Current.PCM;
			}
		public override void SetState(int channel, OnOffState state)
			{
			// An unknown state is ignored, so the stored state is left unchanged.
			if (state == OnOffState.euStateUnknown)
				return;
			// When the method, channel or ramp is missing, the NullReferenceException is caught
			// and nothing is set.
			try
				{
				// Channel 0 sets the state on channel A's pneumatics ramp; any other channel value
				// is treated as channel B's pressure ramp.
				if (channel == 0) 
					m_pcmMethod.ChannelA.Setpoints.Pneumatics.State = state;
				else
					m_pcmMethod.ChannelB.Pressure.State = state;
				}
			catch(NullReferenceException)
				{
			// Avoid the need to catch every time...
				}
			}
		public override OnOffState GetState(int channel)
			{
			// A missing method or ramp reads as off rather than throwing.
			try
				{
				if (channel == 0) 
					return m_pcmMethod.ChannelA.Setpoints.Pneumatics.State;
				return m_pcmMethod.ChannelB.Pressure.State;
				}
			catch(NullReferenceException)
				{
			// Avoid the need to catch every time...
				return OnOffState.euStateOff;
				}
			}
		public override void SetControlMode(int channel, ColumnFlowModeEnum mode)
			{
			// Only channel A has a selectable mode; calls for other channels do nothing.
			if (channel == 0)
				m_pcmMethod.ChannelA.Setpoints.Mode = 
					Utility.IsFlowControl(mode) ? PressureControlModeID.ForwardFlow : PressureControlModeID.ForwardPressure;
			}
		public override ColumnFlowModeEnum GetControlMode(int channel)
			{
			// ForwardFlow reads back as user flow, and every other channel A mode reads back as
			// user pressure.
			if (channel == 0)
				return m_pcmMethod.ChannelA.Setpoints.Mode == PressureControlModeID.ForwardFlow 
					? ColumnFlowModeEnum.euFlowUser
					: ColumnFlowModeEnum.euPressureUser;
			return base.GetControlMode(channel);
			}
		public override double DeliveredFlow
			{
			// Delivered flow is channel A's total-flow setpoint.
			get { return m_pcmMethod.ChannelA.Setpoints.TotalFlow; }
			set { m_pcmMethod.ChannelA.Setpoints.TotalFlow = value; }
			}
		public void VerifyChannel(int channel)
			{
			// Valid channels are 0 and 1; every channel-taking member that calls this throws
			// ArgumentOutOfRangeException for other values.
			if (channel < 0 || channel >= this.NumberOfChannels)
				throw new ArgumentOutOfRangeException("PCM channels must be 0..1 -- channel requested was: " + channel);
			}
		public override GasID Gas(int channel)
			{
			switch(channel)
				{
				case 0:
					// Gas IDs come from the variable configuration, which is what CheckConsistency
					// compares.
					return m_PcmInfo.ChannelA.Gas;
				case 1:
					return m_PcmInfo.ChannelB.Gas;
				default:
					VerifyChannel(channel);
					return 0;
				}
			}
		public override void SetGas(GasID id, int channel)
			{
			switch(channel)
				{
				case 0:
					m_PcmInfo.ChannelA.Gas = id;
					break;
				case 1:
					m_PcmInfo.ChannelB.Gas = id;
					break;
				default:
					// Any other channel value throws here, so no gas is stored.
					VerifyChannel(channel);
					break;
				}
			}
		public PressureControlModeID AuxControlMode
			{
			// Channel B's control mode lives in the variable configuration, not in the method
			// setpoints.
			get { return m_PcmInfo.ChannelB.ControlMode; }
			set { m_PcmInfo.ChannelB.ControlMode = value; }
			}

		public override string Description(int channel)
			{
			VerifyChannel(channel);
			// Channel name, a space, then the display text of the channel's gas.
			return string.Format("{0} {1}", ChannelName(channel), GCLists.GasIds.Display(Gas(channel)));
			}
		public override string ChannelName(int channel)
			{
			VerifyChannel(channel);
			return m_channelNames[channel];
			}
		public override PneumaticConnectionEnum  ConnectionId(int channel)
			{
			VerifyChannel(channel);
			// Connection IDs run two per module from pcmAChannelA. For example, module 1, channel
			// 1 gives slot 1*2+1 = 3, so pcmAChannelA + 3.
			int nSimpleSlot = m_id * this.NumberOfChannels+ channel;
			return (PneumaticConnectionEnum)((int)PneumaticConnectionEnum.pcmAChannelA + nSimpleSlot);
			}
		public override Agilent.Analytical.WS7890.Client.RampControl GetRamp(int channel, ref ColumnFlowModeEnum mode)
			{
			mode = ColumnFlowModeEnum.euPressureProgrammed;
			// Channel 0 reports a programmed mode when its ramp has ramp steps and a user mode
			// otherwise, choosing flow or pressure by its setpoint mode.
			if (channel == 0)
				{
				RampControl r = m_pcmMethod.ChannelA.Setpoints.Pneumatics;
				bool isRamp = r != null && r.Ramp != null;
				if (m_pcmMethod.ChannelA.Setpoints.Mode == PressureControlModeID.ForwardFlow)
					mode = isRamp ? ColumnFlowModeEnum.euFlowProgrammed : ColumnFlowModeEnum.euFlowUser;
				else
					mode = isRamp ? ColumnFlowModeEnum.euPressureProgrammed : ColumnFlowModeEnum.euPressureUser;
				return r;
				}
			// Any channel other than 0 is treated as channel B, which is always pressure. A null
			// ramp is returned as null with mode euPressureUser.
			RampControl ret = m_pcmMethod.ChannelB.Pressure;
			mode = ret != null && ret.Ramp != null ? ColumnFlowModeEnum.euPressureProgrammed : ColumnFlowModeEnum.euPressureUser;
			return ret;
			}
		public override double GetPressure(int channel)
			{
			if (channel == 0)
				return m_pcmMethod.ChannelA.Setpoints.Pressure;
			// A missing channel B ramp reads as a pressure of 0.0.
			return m_pcmMethod.ChannelB.Pressure == null ? 0.0 : m_pcmMethod.ChannelB.Pressure.InitialValue;
			}
		public override void SetRamp(RampControl ramp, int channel, ColumnFlowModeEnum mode)
			{
			// An unknown state takes the state of the ramp about to be replaced. This has to
			// happen before the assignment below, and a channel with no previous ramp gives
			// euStateOff.
			if (ramp != null && ramp.State == OnOffState.euStateUnknown)
				ramp.State = this.GetState(channel);

			if (channel == 0)
				{
				m_pcmMethod.ChannelA.Setpoints.Pneumatics = ramp;
				// Channel A takes the flow or pressure mode asked for; a pressure ramp's initial
				// value is copied into the pressure setpoint, so the two stay equal.
				m_pcmMethod.ChannelA.Setpoints.Mode = Utility.IsFlowControl(mode) ? PressureControlModeID.ForwardFlow : PressureControlModeID.ForwardPressure;
				// A flow ramp leaves the pressure setpoint unchanged.
				if (ramp != null && !Utility.IsFlowControl(mode))
					m_pcmMethod.ChannelA.Setpoints.Pressure = ramp.InitialValue;
				}
			else
				m_pcmMethod.ChannelB.Pressure = ramp;
			}
		public override void UpdatePneumatics(Pneumatics pfv, int channel)
			{
			// Pin is written to both channel A's pressure setpoint and, in pressure mode, its
			// ramp's initial value.
			if (channel == 0)
				{
				// The setpoint and a pressure ramp's initial value are both written to keep them in
				// step, as SetRamp does; a flow ramp keeps its flow.
				m_pcmMethod.ChannelA.Setpoints.Pressure = pfv.Pin;
				if (m_pcmMethod.ChannelA.Setpoints.Pneumatics != null && m_pcmMethod.ChannelA.Setpoints.Mode != PressureControlModeID.ForwardFlow)
					m_pcmMethod.ChannelA.Setpoints.Pneumatics.InitialValue = pfv.Pin;
				}
			else if (m_pcmMethod.ChannelB.Pressure != null)
				m_pcmMethod.ChannelB.Pressure.InitialValue = pfv.Pin;
			}
		public static SignalSourceModuleID PCMSignalModuleId(int position)
			{
			// Module positions 0 to 2 map to the three PCM signal modules; any other position has
			// no signal source.
			switch(position)
				{
				case 0:
					return SignalSourceModuleID.ssmDetectorPCM1;
				case 1:
					return SignalSourceModuleID.ssmDetectorPCM2;
				case 2:
					return SignalSourceModuleID.ssmDetectorPCM3;
				default:
					return SignalSourceModuleID.ssmNoSignalSource;
				}
			}
		public override GTreeNode<SignalSourceInfo> CreateSignalTree()
			{
			SignalSourceModuleID ssmid = PCMSignalModuleId(Id);
			if (ssmid == SignalSourceModuleID.ssmNoSignalSource)
				return null;
			List<GTreeNode<SignalSourceInfo>> branches = new List<GTreeNode<SignalSourceInfo>>();
			// Pressure and flow signals belong to channel index 0, and the auxiliary pressure
			// signal to index 1.
			branches.Add(GasChromatograph.CreatePneumaticsTree(
					GCLists.SignalSubSystemIds.Display(SignalSourceSubSystemID.ssysPressure),
					ssmid,
					SignalSourceSubSystemID.ssysPressure, 0));
			branches.Add(GasChromatograph.CreatePneumaticsTree(
					GCLists.SignalSubSystemIds.Display(SignalSourceSubSystemID.ssysFlow),
					ssmid,
					SignalSourceSubSystemID.ssysFlow, 0));
     		branches.Add(GasChromatograph.CreatePneumaticsTree(
				  	u18N.AUX + " " + GCLists.SignalSubSystemIds.Display(SignalSourceSubSystemID.ssysPressure),
				  	ssmid,
					SignalSourceSubSystemID.ssysPressure, 1));
			return new GTreeNode<SignalSourceInfo>()
						{
						Text = GCLists.SignalModuleIds.Display(ssmid),
						Branches = branches,
						};
			}
		public static int CheckConsistency 
			(
			GC_ConfigurationFixed methConfigF,
			VariableConfiguration methConfigV,
			GC_ConfigurationFixed gcConfigF,
			VariableConfiguration gcConfigV,
			StringBuilder report 
			)
			{
			int numConflicts = 0;
			// When the ignore flags include gases, gas differences are still written to the text
			// but not counted.
			bool ignore = (GasChromatograph.IgnoreConfigDiffs & GasChromatograph.EUseMethod.Gases) != 0;

			#region PCM CHECK
			// Checks module positions 0 to 2 independently and reports each in its own block.
			for (int i = 0; i <= 2; i++)
				{
				string inletName;
				string channelA;
				string channelB;
				switch (i)
					{
					case 0:
						inletName = u18N.PCMA;
						channelA = u18N.PCM_A_CHANNEL_A;
						channelB = u18N.PCM_A_CHANNEL_B;
						break;
					case 1:
						inletName = u18N.PCMB;
						channelA = u18N.PCM_B_CHANNEL_A;
						channelB = u18N.PCM_B_CHANNEL_B;
						break;
					case 2:
						inletName = u18N.PCMC;
						channelA = u18N.PCM_C_CHANNEL_A;
						channelB = u18N.PCM_C_CHANNEL_B;
						break;
					default:
						inletName = u18N.UNKNOWN;
						channelA = u18N.UNKNOWN;
						channelB = u18N.UNKNOWN;
						break;
					}
				int inletConflicts = 0;
				StringBuilder inletReport = new StringBuilder();
				bool methPresent =
					methConfigF.PCM[i] != null
					&& methConfigF.PCM[i].EPC != null
					&& methConfigF.PCM[i].EPC.ConfiguredForGC;
				bool gcPresent = gcConfigF.PCM[i] != null
					&& gcConfigF.PCM[i].EPC != null
					&& gcConfigF.PCM[i].EPC.ConfiguredForGC;
				// A module configured on one side only counts as a difference that cannot be
				// changed; the detailed checks below then run only when both sides have it.
				if (methPresent != gcPresent)
					{
					tsGC.TraceEvent(System.Diagnostics.TraceEventType.Information, 1,
					"...CheckPcmConsistency, PCM not consistent");
					inletReport.AppendLine(
						string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS,
						u18N.PRESENT, methPresent ? u18N.YES : u18N.NO,
							gcPresent ? u18N.YES : u18N.NO, null));
					inletConflicts += GasChromatograph.CantChange;
					}
				if (methPresent && gcPresent)
					{
					if (methConfigF.PCM[i].EPC.TypeID !=
						gcConfigF.PCM[i].EPC.TypeID)
						{
						tsGC.TraceEvent(System.Diagnostics.TraceEventType.Information, 1,
						"...CheckPcmConsistency, PCM TypeID not consistent");

						inletReport.AppendLine(
							string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS,
							u18N.TYPE,
							GCLists.DeviceTypeIds.Display(methConfigF.PCM[i].EPC.TypeID),
							GCLists.DeviceTypeIds.Display(gcConfigF.PCM[i].EPC.TypeID), null));
						inletConflicts += GasChromatograph.CantChange;
						}
					if (methConfigV.PCM[i].ChannelA.Gas !=
						gcConfigV.PCM[i].ChannelA.Gas)
						{
						tsGC.TraceEvent(System.Diagnostics.TraceEventType.Information, 1,
						"...CheckPcmConsistency, PCM Channel A Gas not consistent");

						inletReport.AppendLine(
							string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS,
							channelA + " " + u18N.GAS,
							GCLists.GasIds.Display(methConfigV.PCM[i].ChannelA.Gas),
							GCLists.GasIds.Display(gcConfigV.PCM[i].ChannelA.Gas), null));
						if (!ignore)
							inletConflicts++;
						}
					if (methConfigV.PCM[i].ChannelB.Gas !=
						gcConfigV.PCM[i].ChannelB.Gas)
						{
						tsGC.TraceEvent(System.Diagnostics.TraceEventType.Information, 1,
						"...CheckPcmConsistency, PCM Channel B Gas not consistent");

						inletReport.AppendLine(
							string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS,
							channelB + " " + u18N.GAS,
							GCLists.GasIds.Display(methConfigV.PCM[i].ChannelB.Gas),
							GCLists.GasIds.Display(gcConfigV.PCM[i].ChannelB.Gas), null));
						if (!ignore)
							inletConflicts++;
						}
					if (methConfigV.PCM[i].ChannelB.ControlMode !=
						gcConfigV.PCM[i].ChannelB.ControlMode)
						{
						tsGC.TraceEvent(System.Diagnostics.TraceEventType.Information, 1,
						"...CheckPcmConsistency, PCM Channel B ControlMode not consistent");

						inletReport.AppendLine(
							string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS,
							u18N.PCM_CHANNEL_B_CONTROL_MODE,
							GCLists.PressureControlModeIds.Display(methConfigV.PCM[i].ChannelB.ControlMode),
							GCLists.PressureControlModeIds.Display(gcConfigV.PCM[i].ChannelB.ControlMode), null));
						// Control-mode differences always count, whatever the ignore flags say.
						inletConflicts++;
						}
					}
				// A block is added to the report only when it counted conflicts, so ignored gas
				// differences that stand alone produce no text.
				if (inletConflicts > 0)
					{
					inletReport.Insert(0, inletName + Environment.NewLine);
					report.AppendLine(inletReport.ToString());
					}
				numConflicts += inletConflicts;
				}
			#endregion
			return numConflicts;
			}
		public override void GetActuals(int channel, StatusEx status, out double p, out double f)
			{
			// The base call sets both outputs first, so a channel that is not filled in below
			// keeps the base values.
			base.GetActuals(channel, status, out p, out f);
			int pos = Id;
			switch(channel)
				{
				default:
					return;
				// Channel A reports both pressure and flow actuals, indexed by the module
				// position.
				case 0:  
					p = status.status.PCM[pos].PressureActual;
					f = status.status.PCM[pos].FlowActual;
					return;
				case 1:  
					// Channel B reports only a pressure actual; its flow stays at the base value.
					p = status.status.PCM[pos].APC_Channel_Actual;
					return;
				}
			}
		/// <summary>
		/// Shared trace source that CheckConsistency uses to log each difference it finds.
		/// </summary>
		public static System.Diagnostics.TraceSource tsGC = 
			new System.Diagnostics.TraceSource("GC7890:", System.Diagnostics.SourceLevels.Verbose);
		#endregion
		}
	}
