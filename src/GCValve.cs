/*
 * Models one configurable valve on the gas chromatograph, holding its fixed and variable
 * configuration and its per-run method settings, keyed by a zero-based index into the instrument's
 * valve arrays. Import and export copy those objects to and from the configuration and method
 * contracts at that index. Audit-trail and report methods turn the same data into change entries,
 * a report section or plain text, with the set of fields chosen by valve type. Driver items read
 * and write the setpoint by a three-part id. A static check compares a method's valve
 * configuration with the instrument's and counts mismatches.
 */
namespace Agilent.Analytical.GC7890.GCModel {
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Linq;
	using System.Text;

	using Agilent.Analytical.WS7890.Client;
	using Agilent.Analytical.UIShared;		// QPInfo
	using Agilent.Analytical.GC7890.GCModel.Reporting;
	using Agilent.Analytical.GC7890.GCModel.AuditTrail;



	public class GCValve : GCComponent {
        public static bool BaxterPresent { get; set; }
        /// <summary>
        /// Valve count allowed for the detected model: 2 on GC_6980, 12 on SAM only when
        /// BaxterPresent is set, 0 on FOUNDATION, and 8 otherwise. It sizes a missing method valve
        /// array on export and sets InstallableLimit on configuration import.
        /// </summary>
        public static int MaxValves {
			get {
				if (Utility.IsGCModelNumber(Utility.GC78SeriesModelNumber.GC_6980))
					return 2;
				else if (Utility.IsGCModelNumber(Utility.GC78SeriesModelNumber.SAM) && BaxterPresent)
					return 12;
				else if (Utility.IsGCModelNumber(Utility.GC78SeriesModelNumber.FOUNDATION))
					return 0;
				else
					return 8;
			}
		}
		public static TraceSource tsGC = new TraceSource("GC7890:", SourceLevels.Verbose);
		/// <summary>
		/// Upper bound for an MPV position. SetDriverItem accepts positions 1 through this value
		/// and ignores any other value.
		/// </summary>
		public static readonly int MaxMPVPositions = 32;
		protected GC_ConfigurationFixedValve m_fixedConfig;
		protected VariableConfigurationValve m_variableConfig;
		protected ValveMethod m_method;

		/// <summary>
		/// The index is both the component id and the slot this valve uses in every contract array.
		/// The base name is passed as empty.
		/// </summary>
		public GCValve(int id, GC_ConfigurationFixedValve fixedConfig,
			VariableConfigurationValve variableConfig) : base(id, string.Empty) {
			m_fixedConfig = fixedConfig;
			m_variableConfig = variableConfig;
		}

		/// <summary>
		/// Default GSV method with load and inject times of 0.5 each.
		/// </summary>
		public static GasSamplingValveControl MakeGsvMethod() {
			return new GasSamplingValveControl {
				InjectTime = 0.5,
				LoadTime = 0.5,
			};
		}

		/// <summary>
		/// Default MPV method starting at position 1.
		/// </summary>
		public static MultipositionValveControl MakeMpvMethod() {
			return new MultipositionValveControl {
				Position = 1u,
			};
		}

		public virtual ValveType Type {
			get {
				// A valve with no variable configuration reports None. HasInitialState, the audit
				// trail and the reports branch on this value.
				return (m_variableConfig != null) ? m_variableConfig.Type : ValveType.None;
			}
		}

		public virtual VariableConfigurationValve Configuration {
			get {
				return m_variableConfig;
			}
			set {
				m_variableConfig = value;
			}
		}

		public virtual ValveMethod Method {
			get {
				return m_method;
			}
			set {
				m_method = value;
			}
		}

		static public GCValve MakeGCValve(int index,
			GC_ConfigurationFixedValve fixedConfig,
			VariableConfigurationValve variableConfig) {
			return new GCValve(index, fixedConfig, variableConfig);
		}

		public override void ExportToContract(GC_Configuration config) {
			// Writes by reference into existing arrays, so both arrays must already hold a slot at
			// m_id.
			config.Variable.Valve[m_id] = m_variableConfig;
			config.Fixed.Valve[m_id] = m_fixedConfig;
		}

		public override void ExportToContract(Method method) {
			if (method == null || method.GC == null) return;
			// A method with no valve array gets one sized by MaxValves, so a valve whose index is
			// at or beyond that size is skipped by the length check below instead of failing.
			if (method.GC.Valve == null) {
				method.GC.Valve = Utility.NewArray<ValveMethod>(MaxValves);
			}

			if (m_id >= method.GC.Valve.Length) return;
			method.GC.Valve[m_id] = m_method;
		}


		public override void ImportFromContract(GC_Configuration config) {
			m_fixedConfig = config.Fixed.Valve[m_id];
			m_variableConfig = config.Variable.Valve[m_id];
			// The limit is refreshed here because MaxValves depends on the model and BaxterPresent
			// at the moment of import.
			InstallableLimit = MaxValves;
		}


		public override void ImportFromContract(Method method) {
			// As in the export, a valve index beyond the method's array is skipped.
			if (method != null && method.GC != null && method.GC.Valve != null && m_id < method.GC.Valve.Length) {
				tsGC.TraceEvent(TraceEventType.Information, 1, "ImportFromContract<method>: GCValve");
				m_method = method.GC.Valve[m_id];
			} else {
				tsGC.TraceEvent(TraceEventType.Information, 1, "ImportFromContract<method == null>: GCValve");
			}
		}


		public override string ToString() {
			return base.ToString() + " " + Type.ToString();
		}

		private Boolean HasInitialState() {
			// Only types other than None, GSV, IT and MPV carry an on/off initial state in the
			// method.
			return !((Type == ValveType.None) || (Type == ValveType.GSV) || (Type == ValveType.IT) || (Type == ValveType.MPV));
		}

		/// <summary>
		/// Lists what changed going from this valve to the other one, with this as the before state
		/// and other as the after state. Entries are only produced when both objects are valves
		/// with the same index; anything else goes to the base comparison.
		/// </summary>
		public override IEnumerable<AuditTrail.AuditTrailEntryType> GetAuditTrail(GCComponent other) {
			if (!(other is GCValve))
				return base.GetAuditTrail(other);

			GCValve that = other as GCValve;
			if (m_id != that.m_id) {
				return base.GetAuditTrail(that);
			}

			List<AuditTrail.AuditTrailEntryType> selist = new List<AuditTrail.AuditTrailEntryType>();

			// Labels are one-based, so index 0 appears as valve 1.
			String valveN = u18N.VALVE + " " + Convert.ToString(m_id + 1);

			// A null name is turned into an empty string so that null and empty compare as the
			// same name.
			String name = (string.IsNullOrEmpty(m_variableConfig.Name)) ? string.Empty : m_variableConfig.Name;
			String otherName = (string.IsNullOrEmpty(that.m_variableConfig.Name)) ? string.Empty : that.m_variableConfig.Name;

			GasChromatograph.ListAccumulate<AuditTrail.AuditTrailEntryType>(selist, AuditTrail.AuditTrailEntryType.CompareStringSetpoints(valveN + " " + u18N.NAME, name, otherName));

			String typeName = GCLists.ValveTypeIds.Display(Type);
			String otherTypeName = GCLists.ValveTypeIds.Display(that.Type);

			GasChromatograph.ListAccumulate<AuditTrail.AuditTrailEntryType>(selist, AuditTrail.AuditTrailEntryType.CompareStringSetpoints(valveN + " " + u18N.TYPE, typeName, otherTypeName));

			// The on/off state is compared only when both sides have one, so a change into or out
			// of a stateful type is reported through the type line alone.
			if (HasInitialState() && that.HasInitialState()) {
				GasChromatograph.ListAccumulate<AuditTrail.AuditTrailEntryType>(selist, AuditTrail.AuditTrailEntryType.CompareOnOffSetpoints(valveN, m_method.InitialState, that.m_method.InitialState));
			}

			// Changing away from GSV reports the three GSV fields as deleted, without values.
			if ((Type == ValveType.GSV) && (that.Type != ValveType.GSV)) {
				selist.Add(new AuditTrail.AuditTrailEntryType(OperationEnum.Deleted, String.Format(u18N.FMT_AUDIT_TRAIL_DELETED, valveN + " " + u18N.GSV_LOOP_VOLUME)));
				selist.Add(new AuditTrail.AuditTrailEntryType(OperationEnum.Deleted, String.Format(u18N.FMT_AUDIT_TRAIL_DELETED, valveN + " " + u18N.LOAD_TIME)));
				selist.Add(new AuditTrail.AuditTrailEntryType(OperationEnum.Deleted, String.Format(u18N.FMT_AUDIT_TRAIL_DELETED, valveN + " " + u18N.INJECT_TIME)));
			}
			// Changing to GSV reports the new valve's loop volume and times as added, with the
			// unit text from ParameterType appended to each value.
			if ((Type != ValveType.GSV) && (that.Type == ValveType.GSV)) {
				var loopVolume = new ParameterType("GSV_LOOP_VOLUME", UnitsTypes.T_ML, that.m_variableConfig.LoopVolume);
				var loadTime = new ParameterType("LOAD_TIME", UnitsTypes.T_MIN, that.m_method.GasSamplingValve.LoadTime);
				var injectTime = new ParameterType("INJECT_TIME", UnitsTypes.T_MIN, that.m_method.GasSamplingValve.InjectTime);

				selist.Add(new AuditTrail.AuditTrailEntryType(OperationEnum.Added, String.Format(u18N.FMT_AUDIT_TRAIL_ADDED, valveN + " " + u18N.GSV_LOOP_VOLUME, loopVolume.Value + loopVolume.Unit)));
				selist.Add(new AuditTrail.AuditTrailEntryType(OperationEnum.Added, String.Format(u18N.FMT_AUDIT_TRAIL_ADDED, valveN + " " + u18N.LOAD_TIME, loadTime.Value + loadTime.Unit)));
				selist.Add(new AuditTrail.AuditTrailEntryType(OperationEnum.Added, String.Format(u18N.FMT_AUDIT_TRAIL_ADDED, valveN + " " + u18N.INJECT_TIME, injectTime.Value + injectTime.Unit)));
			}
			// Both sides GSV: each field is compared as a double with its unit.
			if ((Type == ValveType.GSV) & (that.Type == ValveType.GSV)) {
				GasChromatograph.ListAccumulate<AuditTrail.AuditTrailEntryType>(selist, AuditTrail.AuditTrailEntryType.CompareDoubleSetpoints(valveN + " " + u18N.GSV_LOOP_VOLUME,
					m_variableConfig.LoopVolume, that.m_variableConfig.LoopVolume, UnitsTypes.T_ML));

				GasChromatograph.ListAccumulate<AuditTrail.AuditTrailEntryType>(selist, AuditTrail.AuditTrailEntryType.CompareDoubleSetpoints(valveN + " " + u18N.LOAD_TIME,
					m_method.GasSamplingValve.LoadTime, that.m_method.GasSamplingValve.LoadTime, UnitsTypes.T_MIN));

				GasChromatograph.ListAccumulate<AuditTrail.AuditTrailEntryType>(selist, AuditTrail.AuditTrailEntryType.CompareDoubleSetpoints(valveN + " " + u18N.INJECT_TIME,
					m_method.GasSamplingValve.InjectTime, that.m_method.GasSamplingValve.InjectTime, UnitsTypes.T_MIN));
			}

			// MPV follows the same deleted, added and compared pattern for BCD input and step
			// time; the MPV position is not part of the audit trail.
			if ((Type == ValveType.MPV) && (that.Type != ValveType.MPV)) {
				selist.Add(new AuditTrail.AuditTrailEntryType(OperationEnum.Deleted, String.Format(u18N.FMT_AUDIT_TRAIL_DELETED, valveN + " " + u18N.VALVE_BCD_INPUT)));
				selist.Add(new AuditTrail.AuditTrailEntryType(OperationEnum.Deleted, String.Format(u18N.FMT_AUDIT_TRAIL_DELETED, valveN + " " + u18N.VALVE_STEPTIME)));
			}

			if ((Type != ValveType.MPV) && (that.Type == ValveType.MPV)) {
				var bcdInput = new ParameterType(
					"VALVE_BCD_INPUT",
					null,
					that.m_variableConfig.BCDInverted ? u18N.INVERTED : u18N.NOT_INVERTED);
				var stepTime = new ParameterType("VALVE_STEPTIME", u18N.second, that.m_variableConfig.StepTime.ToString());

				selist.Add(new AuditTrail.AuditTrailEntryType(OperationEnum.Added, String.Format(u18N.FMT_AUDIT_TRAIL_ADDED, valveN + " " + u18N.VALVE_BCD_INPUT, bcdInput.Value + bcdInput.Unit)));
				selist.Add(new AuditTrail.AuditTrailEntryType(OperationEnum.Added, String.Format(u18N.FMT_AUDIT_TRAIL_ADDED, valveN + " " + u18N.VALVE_STEPTIME, stepTime.Value + stepTime.Unit)));
			}

			if ((Type == ValveType.MPV) && (that.Type == ValveType.MPV)) {
				// Step times go through ParameterType so both sides are compared as the same
				// value-plus-unit text.
				var stepTime = new ParameterType("VALVE_STEPTIME", u18N.second, m_variableConfig.StepTime.ToString());
				var otherStepTime = new ParameterType("VALVE_STEPTIME", u18N.second, that.m_variableConfig.StepTime.ToString());

				GasChromatograph.ListAccumulate<AuditTrail.AuditTrailEntryType>(selist, AuditTrail.AuditTrailEntryType.CompareStringSetpoints(
					valveN + " " + u18N.VALVE_BCD_INPUT,
					m_variableConfig.BCDInverted ? u18N.INVERTED : u18N.NOT_INVERTED,
					that.m_variableConfig.BCDInverted ? u18N.INVERTED : u18N.NOT_INVERTED));

				GasChromatograph.ListAccumulate<AuditTrail.AuditTrailEntryType>(selist, AuditTrail.AuditTrailEntryType.CompareStringSetpoints(
					valveN + " " + u18N.VALVE_STEPTIME,
					stepTime.Value + stepTime.Unit,
					otherStepTime.Value + otherStepTime.Unit));
			}

			return selist;
		}

		/// <summary>
		/// Returns null when there is no method or the valve is IT, so such a valve adds no section
		/// to the report.
		/// </summary>
		public override SectionType ReportParametersX() {
			SectionType section = null;

			// Let's keep this simple
			if (null == m_method || Type == ValveType.IT) return section;

			section = new SectionType();
			List<ParameterType> parameters = new List<ParameterType>();

			// Section id and name use the one-based number, e.g. index 2 gives id VALVE3.
			section.ID = ("VALVE" + Convert.ToString(m_id + 1));
			section.Name = (u18N.VALVE + " " + Convert.ToString(m_id + 1));
			if (!String.IsNullOrEmpty(m_variableConfig.Name)) {
				parameters.Add(new ParameterType("NAME", null, m_variableConfig.Name));
			}

			// Stateful types show the on/off state under the type's display name; other types show
			// the type name as a plain value instead.
			if (HasInitialState()) {
				parameters.Add(ParameterType.ParameterOnOff(GCLists.ValveTypeIds.Display(Type), m_method.InitialState, -1.0, UnitsTypes.T_NONE));
			} else {
				parameters.Add(new ParameterType(u18N.TYPE, string.Empty, GCLists.ValveTypeIds.Display(Type)));
			}
			switch (Type) {
				case ValveType.GSV: {
						parameters.Add(new ParameterType("GSV_LOOP_VOLUME", UnitsTypes.T_ML, m_variableConfig.LoopVolume));
						parameters.Add(new ParameterType("LOAD_TIME", UnitsTypes.T_MIN, m_method.GasSamplingValve.LoadTime));
						parameters.Add(new ParameterType("INJECT_TIME", UnitsTypes.T_MIN, m_method.GasSamplingValve.InjectTime));
					}
					break;
				// The MPV section holds BCD input and step time; the position is reported only by
				// the text report below.
				case ValveType.MPV: {
						parameters.Add(new ParameterType(
							"VALVE_BCD_INPUT",
							null,
							m_variableConfig.BCDInverted ? u18N.INVERTED : u18N.NOT_INVERTED));
						parameters.Add(new ParameterType("VALVE_STEPTIME",
							u18N.second,
							m_variableConfig.StepTime.ToString()));
					}
					break;
			}

			section.Parameter = parameters.ToArray();

			return section;
		}


		public override String ReportParameters() {
			StringBuilder report = new StringBuilder();

			try {
				// Unlike the section report, a valve of type None is included even with no method.
				if ((null != m_method && Type != ValveType.IT) || (Type == ValveType.None)) {
					report.Append(u18N.VALVE).Append(" ").AppendLine(Convert.ToString(m_id + 1));
					if (!string.IsNullOrEmpty(m_variableConfig.Name)) {
						report.AppendLine(Format_One_Param(u18N.NAME, m_variableConfig.Name));
					}

				// The value stays empty for types without an initial state, so the line shows the
				// type name alone.
				string valueStr = string.Empty;

				if (HasInitialState()) {
					valueStr = GCLists.OnOffIds.Display(m_method.InitialState);
				}
				report.AppendLine(Format_One_Param(GCLists.ValveTypeIds.Display(Type) + " ", valueStr));
					switch (Type) {
						case ValveType.GSV: {
								report.AppendLine(Format_One_Param(u18N.GSV_LOOP_VOLUME, m_variableConfig.LoopVolume, u18N.milliLiters));
							report.AppendLine(Format_One_Param(u18N.LOAD_TIME, m_method.GasSamplingValve.LoadTime, u18N.minute));
							report.AppendLine(Format_One_Param(u18N.INJECT_TIME, m_method.GasSamplingValve.InjectTime, u18N.minute));
							}
							break;
						case ValveType.MPV: {
								// The text report also prints the MPV position from the method.
								report.AppendLine(Format_One_Param(u18N.POSITION, m_method.MultipositionValve.Position));
								report.AppendLine(Format_One_Param(u18N.VALVE_BCD_INPUT, (m_variableConfig.BCDInverted) ? u18N.INVERTED : u18N.NOT_INVERTED));
								report.AppendLine(Format_One_Param(u18N.VALVE_STEPTIME, m_variableConfig.StepTime, u18N.second));
							}
							break;
					}
				}
			} catch (Exception) {
			}

			return report.ToString();
		}

		/// <summary>
		/// An id is valid when it has exactly three parts and the second is the one-based number of
		/// this valve, e.g. {"x", "3", "setpoint"} matches index 2. The first part is not checked.
		/// Text that fails to parse gives 0, which becomes -1 and matches no valve.
		/// </summary>
		private Boolean IsItemValid(string[] idItems) {
			if (3 != idItems.Length) {
				return false;
			}

			return (m_id == (Utility.TryParseDefault(idItems[1], 0) - 1));
		}

		/// <summary>
		/// Returns int.MinValue for an id that is invalid or not "setpoint", or when a null
		/// reference is hit, such as a missing method. Otherwise an MPV yields its position and
		/// every other type yields 1 for on and 0 for off.
		/// </summary>
		public int GetDriverItem(string[] idItems) {
			int retValue;

			try {
				if (!IsItemValid(idItems)) {
					retValue = int.MinValue;
				}
				else if (idItems[2] == "setpoint") {
					switch (Type) {
						case ValveType.MPV:
							// An MPV with no MPV control block reads as position 0, which is
							// outside the settable 1 to 32 range.
							if (m_method.MultipositionValve == null) {
								retValue = 0;
							} else {
								retValue = (int)m_method.MultipositionValve.Position;
							}
							break;
						default:
							retValue = (m_method.InitialState == OnOffState.OnOffState_on) ? 1 : 0;
							break;
					}
				} else {
					retValue = int.MinValue;
				}
			} catch (NullReferenceException) {
				retValue = int.MinValue;
			}

			return retValue;
		}

		/// <summary>
		/// Keeps the not-found result apart from real values by turning int.MinValue into
		/// double.MinValue. The ceiling does not change a value that is already whole.
		/// </summary>
		public double GetDriverItemDouble(string[] idItems) {
			int result = GetDriverItem(idItems);
			if (int.MinValue == result) {
				return double.MinValue;
			} else {
				return Math.Ceiling((double)result);
			}
		}

		public void SetDriverItem(string[] idItems, int value) {
			try {
				if (!IsItemValid(idItems)) {
					return;
				}

				if (idItems[2] == "setpoint") {
					switch (Type) {
						case ValveType.MPV:
							// Out-of-range positions are dropped silently, e.g. 0 or 33 leave the
							// position as it was.
							if (value > 0 && value <= MaxMPVPositions)
								m_method.MultipositionValve.Position = (uint)value;
							break;
						default:
							// Any nonzero value turns a non-MPV valve on and zero turns it off.
							m_method.InitialState = (value != 0) ? OnOffState.OnOffState_on : OnOffState.OnOffState_off;
							break;
					}
				}
			} catch (NullReferenceException) {
			}
		}

		public void SetDriverItem(string[] idItems, double value) {
			try {
				// The cast truncates toward zero, so 2.9 sets position 2 and 0.5 becomes 0, which
				// turns a stateful valve off.
				int valueInt = (int)value;
				SetDriverItem(idItems, valueInt);
			} catch (InvalidCastException) {
			}
		}


		/// <summary>
		/// Compares the method's variable valve configuration with the instrument's for the valves
		/// both arrays hold, writing a block per mismatched valve to report and returning the total
		/// count. The fixed configurations passed in are not read.
		/// </summary>
		public static int CheckConsistency(GC_ConfigurationFixed methConfigF, VariableConfiguration methConfigV,
			GC_ConfigurationFixed gcConfigF, VariableConfiguration gcConfigV, StringBuilder report) {
			int err = 0;
			// When valve differences are set to be ignored the report text is still built, but the
			// returned count is 0.
			bool ignore = ((GasChromatograph.IgnoreConfigDiffs & GasChromatograph.EUseMethod.Valves) != 0);
			int len = Math.Min(methConfigV.Valve.Length, gcConfigV.Valve.Length);
			for (int i = 0; i < len; i++) {
				int localErrs = 0;
				StringBuilder localReport = new StringBuilder();

				if (methConfigV.Valve[i].Type != gcConfigV.Valve[i].Type) {
					tsGC.TraceEvent(TraceEventType.Information, 1, "...CheckValveConsistency, Valve Type not consistent");
					localReport.AppendLine(
							string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS,
							u18N.TYPE,
							GCLists.ValveTypeIds.Display(methConfigV.Valve[i].Type),
							GCLists.ValveTypeIds.Display(gcConfigV.Valve[i].Type)));
					++localErrs;
				}

				// Field checks follow the method's type. IT valves get only the type check. Step
				// time and loop volume use approximate equality, so small floating-point
				// differences do not count.
				if (methConfigV.Valve[i].Type != ValveType.IT) {
					if (methConfigV.Valve[i].Type == ValveType.MPV) {
						if (methConfigV.Valve[i].BCDInverted != gcConfigV.Valve[i].BCDInverted) {
							tsGC.TraceEvent(TraceEventType.Information, 1, "...CheckValveConsistency, MPV BCD Inverted not consistent");
							localReport.AppendLine(
							string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS,
								u18N.MULTI_VALVE + " " + u18N.VALVE_BCD_INPUT,
								(methConfigV.Valve[i].BCDInverted) ? u18N.INVERTED : u18N.NOT_INVERTED,
								(gcConfigV.Valve[i].BCDInverted) ? u18N.INVERTED : u18N.NOT_INVERTED));
							++localErrs;
						}

						if (!QPInfo.ApproximatelyEqual(methConfigV.Valve[i].StepTime, gcConfigV.Valve[i].StepTime)) {
							tsGC.TraceEvent(TraceEventType.Information, 1, "...CheckValveConsistency, MPV Step Time not consistent");
							localReport.AppendLine(
								string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS,
									u18N.MULTI_VALVE + " " + u18N.VALVE_STEPTIME,
									methConfigV.Valve[i].StepTime.ToString() + " " + u18N.second,
									gcConfigV.Valve[i].StepTime.ToString() + " " + u18N.second));
							++localErrs;
						}
					}

					if (methConfigV.Valve[i].Type == ValveType.GSV && !QPInfo.ApproximatelyEqual(methConfigV.Valve[i].LoopVolume, gcConfigV.Valve[i].LoopVolume)) {
						tsGC.TraceEvent(TraceEventType.Information, 1, "...CheckValveConsistency, GSV Loop Volume not consistent");
						localReport.AppendLine(
							string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS,
								u18N.GSV_LOOP_VOLUME,
								methConfigV.Valve[i].LoopVolume.ToString() + " " + u18N.milliLiters,
								gcConfigV.Valve[i].LoopVolume.ToString() + " " + u18N.milliLiters));
						++localErrs;
					}
				}

				if (0 < localErrs) {
					// The valve header is added in front only after at least one mismatch, so
					// matching valves add nothing to the report.
					localReport.Insert(0, u18N.VALVE + " " + (i + 1).ToString() + Environment.NewLine);
					report.AppendLine(localReport.ToString());
				}

				err += localErrs;
			}

			return (ignore) ? 0 : err;
		}
	}
}
