/*
 * Builds an object model of a gas chromatograph from a configuration contract, moves settings
 * between that model and the contract objects in both directions, and compares two models to
 * produce audit-trail entries. Build creates a fresh context, clears the component collections,
 * and creates a component for each piece of hardware configured for the GC, keyed by its slot
 * index. It then points each component back at this instance and imports the configuration. The
 * export and import methods walk m_parts so that each component reads or writes its own share of
 * the configuration or method, and they also carry runtime events and extension settings. A static
 * reporting helper turns an instrument schedule into a report section.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Agilent.Analytical.GC7890.GCModel.AuditTrail;
using Agilent.Analytical.GC7890.GCModel.Reporting;
using Agilent.Analytical.WS7890.Client;

namespace Agilent.Analytical.GC7890.GCModel
{
	/// <summary>
	/// This class represents a <see cref="GasChromatograph">GasChromatograph</see>.
	/// Use this class to retrieve the information about the state of a instrument
	///  and to 
	/// </summary>
	public partial class GasChromatograph : GCComponent, IDisposable
	{
		#region properties
        /// <summary>
        /// Maps a pneumatic connection to the component at a fixed slot index. For example,
        /// AuxPressure2Carrier returns m_APCs[1] and PressureControlModule3_Carrier1 returns
        /// m_PCMs[2]. A slot that Build did not create raises KeyNotFoundException, which is caught
        /// so that null is returned. Connection values not listed also return null.
        /// </summary>
        public GCGasSource Source(PneumaticConnectionEnum connection)
		{
			try
			{
				switch (connection)
				{
				case PneumaticConnectionEnum.AuxPressure1:
				case PneumaticConnectionEnum.AuxPressure1Carrier:
				case PneumaticConnectionEnum.AuxPressure1ReferenceGas:
					return m_APCs[0];
				case PneumaticConnectionEnum.AuxPressure2:
				case PneumaticConnectionEnum.AuxPressure2Carrier:
				case PneumaticConnectionEnum.AuxPressure2ReferenceGas:
					return m_APCs[1];
				case PneumaticConnectionEnum.AuxPressure3:
				case PneumaticConnectionEnum.AuxPressure3Carrier:
				case PneumaticConnectionEnum.AuxPressure3ReferenceGas:
					return m_APCs[2];
				case PneumaticConnectionEnum.Inlet1:
					return m_inlets[0];
				case PneumaticConnectionEnum.Inlet2:
					return m_inlets[1];
				case PneumaticConnectionEnum.PressureControlModule1_Carrier1:
				case PneumaticConnectionEnum.PressureControlModule1_Carrier2:
					return m_PCMs[0];
				case PneumaticConnectionEnum.PressureControlModule2_Carrier1:
				case PneumaticConnectionEnum.PressureControlModule2_Carrier2:
					return m_PCMs[1];
				case PneumaticConnectionEnum.PressureControlModule3_Carrier1:
				case PneumaticConnectionEnum.PressureControlModule3_Carrier2:
					return m_PCMs[2];
				}
			}
			catch (KeyNotFoundException)
			{}
			return null;
		}
		#endregion
		#region ICM methods
		/// <summary>
		/// Clears the cached signals tree, then makes the given configuration share the Fixed and
		/// Variable objects held by the model's current context. When config is null, only the
		/// cache is cleared.
		/// </summary>
		private void Rebuild(GC_Configuration config)
		{
			m_signalsTree = null;
			// Method context is already rebuilt
			if (null == config)
			{
				return;
			}
			config.Fixed    = m_context.configuration.GCConfiguration.Fixed;
			config.Variable = m_context.configuration.GCConfiguration.Variable;
		}

        /// <summary>
        /// Needs a configuration in the context. Building creates a fresh m_context, but the import
        /// that follows replaces it with the given context, so the model ends up holding the
        /// caller's object.
        /// </summary>
        public void Build(GCContextualMethod context)
        {
            if (context == null ||
                context.configuration == null)
            {
                return;
            }
            Build(context.configuration.GCConfiguration);
            ImportFromContract(context);
        }

		/// <summary>
		/// Rebuilds every component from scratch. If config, Fixed or Variable is null, it returns
		/// early, and only the signals tree has been cleared.
		/// </summary>
		public void Build(GC_Configuration config)
		{
			m_signalsTree = null;

			if (null == config)
			{
				return;
			}
			if (null == config.Fixed ||
				null == config.Variable)
			{
				return;
			}
			// Build hierarchy should always create a NEW context!
			m_context = new GCContextualMethod();
			m_context.method = new Method();
			m_context.method.GC = new MethodGC();
			{
				// Current model does not support reconfiguration of fixed properties after a context is built.
				// Fixed GC configuration is known when the class is created intially.

				// GCValve must know if Baxter is present AND configured for GC in order to tabulate inlet valve
				// overhead correctly.  Some SCE records mistakenly have BaxterConfigured=TRUE coded even though
				// no Baxter module is installed.  Code bullet-proofing here:
				GCValve.BaxterPresent = (config.Fixed.BaxterConfiguredSpecified && config.Fixed.BaxterConfigured);

				// Variable configuration
				m_autoPrepRun = false;
				PressureUnits = config.Variable.PressureUnits;
			}
			{
				m_runtimeEvents = null;

				m_keyboardLocked = false;
				m_NoPrepOnManual= false;

				m_postRunTime = 0.0;
			}
			// Null out all the pointers
			m_oven = null;
			m_qqq = null;
			m_counter = null;
			m_columns = null;
			m_Als = null;
			m_Mss = null;

			// The collections are cleared so that a repeated Build does not add duplicate
			// components to m_parts or the dictionaries.
			m_parts.Clear();

			m_inlets.Clear();
			m_auxHs.Clear();
			m_detectors.Clear();
			m_valves.Clear();
			m_APCs.Clear();
			m_PCMs.Clear();

			m_Ltms.Clear();

			//Extentions
			m_GCxGCValve = null;
			m_valveBox = null;
			m_cryoFocus = null;

			
			if (null != config.Variable.Oven)
			{
				m_oven = new GCOven(0, config.Variable.Oven.ToString());
				m_parts.Add(m_oven);
			}

			if (null != config.Variable.Column)
			{
				// Each column that qualifies as LTM gets its own GCLtm, keyed by its position in
				// the column array, so the keys can have gaps.
				for (int i = 0; i < config.Variable.Column.Length; ++i)
				{
					if (GCLtm.IsLTMColumn(config.Variable.Column[i]))
					{
						GCLtm ltm = new GCLtm(i, config.Variable.Column[i]);
						m_parts.Add(ltm);
						m_Ltms.Add(i, ltm);
					}
				}
			}
			// The QQQ component needs both a fixed record and the ConfiguredForGC flag. Its
			// variable record is passed as it stands.
			if (null != config.Fixed.QQQ && config.Fixed.QQQ.ConfiguredForGC)
			{
				m_qqq = new QQQEpc(0,
					config.Fixed.QQQ,
					config.Variable.QQQ);
				m_parts.Add(m_qqq);
			}
			if (null != config.Variable.Counter)
			{
				m_counter = new GCCounter(0, "Counter[s]");
				m_parts.Add(m_counter);
			}
			if (null != config.Fixed.ALS)
			{
				m_Als = new AlsComponent(0, "Sampler");
				m_parts.Add(m_Als);
			}

			if (null != config.Fixed.MSS)
			{
				m_Mss = new MINISampleStation(0, InjectorID_MSS);
				m_parts.Add(m_Mss);
			}

			if (null != config.Fixed.Inlet)
			{
				// The method array covers every fixed inlet slot, but components are created only
				// for configured slots and keep their original index. If only inlet 1 is
				// configured, m_inlets holds key 1 alone.
				m_context.method.GC.Inlet = new InletMethod[config.Fixed.Inlet.Length];

				for (int i = 0; i < config.Fixed.Inlet.Length; ++i)
				{
					GC_ConfigurationFixedInlet fixedInlet = config.Fixed.Inlet[i];
					if (null != fixedInlet &&
						fixedInlet.ConfiguredForGC)
					{
						GCInlet inlet = GCInlet.MakeGCInlet(i, fixedInlet, null);
						m_parts.Add(inlet);
						m_inlets.Add(i, inlet);
					}
				}
			}

			if (null != config.Fixed.AuxHeater &&
				0 < config.Fixed.AuxHeater.Length)
			{
				m_context.method.GC.AuxThermalZone = new AuxThermalZoneMethod[config.Fixed.AuxHeater.Length];

				// A missing variable heater array is created at the fixed length, and each empty
				// slot is filled with a default named "AuxH#0", "AuxH#1" and so on, so every
				// heater gets a variable record. The loop stops at the shorter array: with 3 fixed
				// heaters and 2 variable entries, only slots 0 and 1 are considered.
				if (null == config.Variable.AuxHeater)
					config.Variable.AuxHeater = new HeaterVariableInfo[config.Fixed.AuxHeater.Length];

				for (int i = 0; i < config.Fixed.AuxHeater.Length; ++i)
				{
					if (i >= config.Variable.AuxHeater.Length)
						break;

					HeaterFixedInfo fixedHeater = config.Fixed.AuxHeater[i];

					if (null == config.Variable.AuxHeater[i])
					{
						config.Variable.AuxHeater[i] = new HeaterVariableInfo();
						config.Variable.AuxHeater[i].Name = "AuxH#" + i.ToString();
					}
					if (null != fixedHeater &&
						true == fixedHeater.ConfiguredForGC &&
						null != config.Variable.AuxHeater)
					{
						AuxHeater heater = new AuxHeater(i, fixedHeater, config.Variable.AuxHeater[i]);
						m_parts.Add(heater);
						m_auxHs.Add(i, heater);

					}
				}
			}
			// The combined column component is created whenever a column array exists, separately
			// from the per-column LTM components above.
			if (null != config.Variable.Column)
			{
				m_columns = new GCColumn(0, "Columns");
				m_parts.Add(m_columns);
			}

			if (null != config.Fixed.Detector)
			{
				// Anticipate dynamic detector update...
				m_context.method.GC.Detector = new DetectorMethod[config.Fixed.Detector.Length];

				for (int i = 0; i < config.Fixed.Detector.Length; ++i)
				{
					GC_ConfigurationFixedDetector fixedDetector = config.Fixed.Detector[i];
					// Skip the unconfigured detectors
					if (null != fixedDetector &&
						false == Utility.IsNullOrEmpty(fixedDetector.Signal) &&
						true == fixedDetector.Signal[0].ConfiguredForGC)
					{
						GCDetector detector = GCDetector.MakeGCDetector(i, fixedDetector, null);
						m_parts.Add(detector);
						m_detectors.Add(i, detector);
					}
				}
			}

			if (null != config.Fixed.Valve)
			{
				// The valve method array is always GCValve.MaxValves long, whatever the fixed
				// array's length. Slots past the end of the fixed array get no component.
				m_context.method.GC.Valve = new ValveMethod[GCValve.MaxValves];

				for (int i = 0; i < GCValve.MaxValves; ++i)
				{
					if (i < config.Fixed.Valve.Length)
					{
						GC_ConfigurationFixedValve fixedValve = config.Fixed.Valve[i];
						//Skip the unconfigured valves
						if (null != fixedValve &&
							fixedValve.ConfiguredForGC)
						{
							GCValve valve = GCValve.MakeGCValve(i, fixedValve, null);
							m_parts.Add(valve);
							m_valves.Add(i, valve);
						}
					}
				}
			}
			{
				// A new GCxGC valve method is created on every build, while the valve box and cryo
				// focus methods exist only when their fixed records are configured for GC.
				m_GCxGCValve = new GCxGCValveMethod();
			}
			if (null != config.Fixed.ValveBox && config.Fixed.ValveBox.ConfiguredForGC)
			{
				m_valveBox = new ValveBoxMethod();
			}
			if (null != config.Fixed.CryoFocus && config.Fixed.CryoFocus.ConfiguredForGC)
			{
				m_cryoFocus = new CryoFocusMethod();
			}
			if (null != config.Fixed.APC)
			{
				m_context.method.GC.AuxPressure = new AuxPressureMethod[config.Fixed.APC.Length];

				for (int i = 0; i < config.Fixed.APC.Length; ++i)
				{
					PoP_DeviceInfo fixedAPC = config.Fixed.APC[i];
					// An APC component needs both the ConfiguredForGC flag and a variable record
					// at the same index.
					if (fixedAPC.ConfiguredForGC &&
						null != config.Variable.APC[i])
					{
						GCApcInlet apc = new GCApcInlet(i, fixedAPC, config.Variable.APC[i]);
						m_parts.Add(apc);
						m_APCs.Add(i, apc);
					}
				}
			}
			if (null != config.Fixed.PCM)
			{
				m_context.method.GC.PCM = new PCMModuleControl[config.Fixed.PCM.Length];

				for (int i = 0; i < config.Fixed.PCM.Length; ++i)
				{
					GC_ConfigurationFixedPCM fixedPCM = config.Fixed.PCM[i];
					// A PCM takes the variable entry at its own index, and only when the variable
					// PCM array is non-empty.
					if (null != fixedPCM.EPC &&
						fixedPCM.EPC.ConfiguredForGC &&
						false == Utility.IsNullOrEmpty(config.Variable.PCM))
					{
						GCPcmInlet pcm = new GCPcmInlet(i, fixedPCM, config.Variable.PCM[i]);
						m_parts.Add(pcm);
						m_PCMs.Add(i, pcm);
					}
				}
			}

			// Initialize the parent references of the rest of the model
			foreach (GCComponent part in m_parts)
			{
				if (null != part)
				{
					part.theGC = this;
				}
			}
			// Configure 
			this.ImportFromContract(config);


			// Firmware revision parsing runs last, after the configuration has been imported into
			// the context.
			ParseFWRevision();
		}

		/// <summary>
		/// Method writes the instrument/method state from this model into the context given.
		/// If Method is not null in the context, it is updated to match the state of the model as
		/// well.
		/// </summary>
		/// <param name="context"></param>
		public void ExportToContract(GCContextualMethod context)
		{
			if (null == context)
			{
				return;
			}

			if (null != context.configuration)
			{
				// The Specified flags are always set, so both values are written out even when
				// they are false.
				context.configuration.KeyboardLockedSpecified = true;
				context.configuration.KeyboardLocked = KeyboardLocked;
				context.configuration.NoPrepOnManualSpecified = true;
				context.configuration.NoPrepOnManual = NoPrepOnManual;
				this.ExportToContract(context.configuration.GCConfiguration);
			}

			if (null != context.method)
			{
				this.ExportToContract(context.method);
			}

            // flatten the supplement
            context.supplement = m_context.supplement;

		}

		public override void ExportToContract(GC_Configuration config)
		{
			if (null == config)
			{
				return;
			}
			// Rebuild runs first, so config shares the model's Fixed and Variable objects before
			// the pressure settings and each part's export write into them.
			Rebuild(config);

			if (null == config.Variable)
			{
				return;
			}
			config.Variable.AutoPrepRunEnabled = m_autoPrepRun;
			config.Variable.PressureUnits = PressureUnits;

			foreach (GCComponent part in m_parts)
			{
				if (null != part)
				{
					part.ExportToContract(config);
				}
			}
		}

		/// <summary>
		/// Pairs entries by key, so inlet 0 in one model is compared with inlet 0 in the other. A
		/// whole missing side reports one Deleted or Added entry for the group.
		/// </summary>
		private IEnumerable<AuditTrailEntryType> CompareComponentDictionaries<T>(string name, IDictionary<int, T> a,
			IDictionary<int, T> b) where T : GCComponent
		{
			// An empty list is returned when both dictionaries are null. For example, with keys
			// {0,1} in a and {1,2} in b, the union is walked in order 0, 1, 2: key 0 gives
			// Deleted, key 1 is compared field by field, and key 2 gives Added followed by that
			// part's added-details entries.
			List<AuditTrailEntryType> rval = new List<AuditTrailEntryType>();
			if (null != a && null == b)
			{
				rval.Add(new AuditTrailEntryType(OperationEnum.Deleted,
					string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, name)));
			}
			if (null == a && null != b)
			{				
				rval.Add(new AuditTrailEntryType(OperationEnum.Added,
					string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, name,string.Empty)));
				
				foreach(KeyValuePair<int, T> kv in b)
				{
					rval.AddRange(kv.Value.ReportAddedAuditTrail());
				}
			}
			if (null != a && null != b)
			{
				foreach (int key in a.Keys.Union(b.Keys).OrderBy(k => k))
				{
					// a key missing on one side compares a "null" record.
					T partA, partB;
					a.TryGetValue(key, out partA);
					b.TryGetValue(key, out partB);
					rval.AddRange(CompareComponents(name, partA, partB));
				}
			}
			return rval;
		}

		/// <summary>
		/// A part missing in a and present in b is Added, with its own details. A part present in a
		/// and missing in b is Deleted. When both are present, a reports its differences from b.
		/// When both are null, nothing is reported.
		/// </summary>
		private IEnumerable<AuditTrailEntryType> CompareComponents(string name, GCComponent a, GCComponent b)
		{
			List<AuditTrailEntryType> rval = new List<AuditTrailEntryType>();
			if (null == a && null != b)
			{
				rval.Add(new AuditTrailEntryType(OperationEnum.Added,
					string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, name,string.Empty)));
				rval.AddRange(b.ReportAddedAuditTrail());
			}
			if (null != a && null == b)
			{
				rval.Add(new AuditTrailEntryType(OperationEnum.Deleted,
					string.Format(u18N.FMT_AUDIT_TRAIL_DELETED, name)));
			}
			if (null != a && null != b)
			{
				rval.AddRange(a.GetAuditTrail(b));
			}
			return rval;
		}


		public override void ExportToContract(Method method)
		{
			// Works from the model's own context method and writes into the caller's method, which
			// must not be null.
			Method thisMethod = this.m_context.method;
			if (null == thisMethod || null == thisMethod.GC)
			{
				return;
			}
			MethodGC methodGC = new MethodGC();

			// ShallowCopy
			methodGC.AuxPressure = thisMethod.GC.AuxPressure;
			methodGC.AuxThermalZone = thisMethod.GC.AuxThermalZone;
			methodGC.Column = thisMethod.GC.Column;
			methodGC.Detector = thisMethod.GC.Detector;
			methodGC.Valve = thisMethod.GC.Valve;
			methodGC.Inlet = thisMethod.GC.Inlet;
			methodGC.PCM = thisMethod.GC.PCM;

			method.Sampler = thisMethod.Sampler;
			method.GC = methodGC;

			foreach (GCComponent part in m_parts)
			{
				// Unlike the configuration export, this loop does not skip null parts.
				part.ExportToContract(method);
			}
			method.GC.PostRunHoldTime = m_postRunTime;
			method.GC.GCxGCValve = m_GCxGCValve;
			method.GC.ValveBox = m_valveBox;
			method.GC.CryoFocus = m_cryoFocus;

			{
				// The first events, up to maxPersistentRuntimeEvents, become persistent. The rest,
				// capped at maxVolatileRuntimeEvents, become volatile, and anything beyond both
				// caps is left out. If the caps were 10 and 20, then 35 events would give 10
				// persistent, 20 volatile and 5 dropped. With no events, both arrays stay null on
				// the new MethodGC.
				int n = (null == m_runtimeEvents) ? 0 : m_runtimeEvents.Length;
				int persistent = Math.Min(maxPersistentRuntimeEvents, n);
				if (0 < persistent)
				{
					method.GC.PersistentRuntimeEvents = new RuntimeEvent[persistent];
					Array.Copy(m_runtimeEvents, method.GC.PersistentRuntimeEvents, persistent);
					n -= persistent;
					if (0 < n)
					{
						n = Math.Min(n, maxVolatileRuntimeEvents);
						method.GC.VolatileRuntimeEvents = new RuntimeEvent[n];
						Array.Copy(m_runtimeEvents, persistent, method.GC.VolatileRuntimeEvents, 0, n);
					}
				}
			}
		}

		public override void ImportFromContract(GC_Configuration config)
		{
			if (null == config)
			{
				return;
			}

			// The model's context adopts the given configuration object, and config.Variable must
			// not be null from here on.
			m_context.configuration.GCConfiguration = config;

			// Update model to match new settings
			m_autoPrepRun = config.Variable.AutoPrepRunEnabled;
			PressureUnits = config.Variable.PressureUnits;

			// When the model has a counter but the configuration has none, an empty array is
			// supplied so the counter component imports an empty list rather than null.
			if (null != m_counter && null == config.Variable.Counter)
				config.Variable.Counter = new CounterInfo[0];

			foreach (GCComponent part in m_parts)
			{
				if (null != part)
				{
					part.ImportFromContract(config);
				}
			}
		}
		/// <summary>
		/// Method builds objects from the contract provided from the instrument
		/// or for another client by precedence, transfers settings from the context
		/// into the objects.
		/// </summary>
		/// <param name="context">Inbound contract ready to be promoted to the model.
		/// Must not be null.</param>
		public void ImportFromContract(GCContextualMethod context)
		{
			// The context is replaced before anything else, because the zone heater and signal
			// event setup, and the method import below, read m_context.
			m_context = context;
			SetupZoneHeaters(context);
			SetupSignalEventList();
			if (context != null && context.configuration != null)
			{
				// Flags that are not specified fall back to false rather than keeping their
				// previous value.
				KeyboardLocked = context.configuration.KeyboardLockedSpecified ?
								context.configuration.KeyboardLocked : false;

				NoPrepOnManual = context.configuration.NoPrepOnManualSpecified ?
								context.configuration.NoPrepOnManual : false;
			}

			if (m_context != null)
			{
				// The method is imported only when it carries a GC section, because the
				// runtime-event merge below reads method.GC.
				if ((context.method != null) &&
					(context.method.GC != null))
					this.ImportFromContract(context.method);
			}
		}

		public override void ImportFromContract(Method method)
		{
			// Gives the counter component an empty enable list when the method has none, mirroring
			// the configuration import.
			if (null != m_counter && null == method.Counter)
				method.Counter = new CounterEnable[0];

			foreach (GCComponent part in m_parts)
			{
				if (null != part)
				{
					part.ImportFromContract(method);
					
				}
				else
				{
					// Null parts are traced and skipped instead of stopping the import.
					tsGC.TraceEvent(TraceEventType.Information, 1, "null part");
				}
			}

			{
				// Persistent events come first and volatile events after them. With 2 persistent
				// and 3 volatile events, the merged array has 5 entries, with the volatile ones at
				// indexes 2 to 4. When there are no events at all, the list becomes null.
				int p = (null == method.GC.PersistentRuntimeEvents) ? 0 : method.GC.PersistentRuntimeEvents.Length;
				int v = (null == method.GC.VolatileRuntimeEvents) ? 0 : method.GC.VolatileRuntimeEvents.Length;
				if (0 >= p + v)
				{
					m_runtimeEvents = null;
				}
				else
				{
					m_runtimeEvents = new RuntimeEvent[p + v];
					if (0 < p) Array.Copy(method.GC.PersistentRuntimeEvents, 0, m_runtimeEvents, 0, p);
					if (0 < v) Array.Copy(method.GC.VolatileRuntimeEvents, 0, m_runtimeEvents, p, v);
				}
			}
			{
				// Stores the method and its extension objects by reference, so later changes
				// through the model are visible in this method object.
				m_context.method = method;
				m_GCxGCValve = method.GC.GCxGCValve;
				m_valveBox = method.GC.ValveBox;
				m_cryoFocus = method.GC.CryoFocus;
				m_postRunTime = method.GC.PostRunHoldTime;				
			}
		}

		#endregion
		#region debug
		/// <summary>
		/// The configuration report comes first, followed by one block for each non-null part in
		/// build order.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();

			builder.AppendLine(ReportConfig());

			foreach (GCComponent part in m_parts)
			{
				if (null != part)
				{
					builder.AppendLine(part.ToString());
				}
			}
			return builder.ToString();
		}

		public string DumpContext()
		{
			return Utility.ShowObject(m_context);
		}

		/// <summary>
		/// Entries describe how other differs from this model: a part that only other has is Added,
		/// and a part that only this model has is Deleted. Entries come in a fixed order: pressure
		/// units, single components, indexed groups, GCxGC and valve box, then signals and run
		/// events.
		/// </summary>
		public ArrayOfAuditTrailEntryType GetAuditTrail(GasChromatograph other)
		{
			ArrayOfAuditTrailEntryType rval = new ArrayOfAuditTrailEntryType();
			List<AuditTrailEntryType> entries = new List<AuditTrailEntryType>();

			ListAccumulate(entries,
			AuditTrailEntryType.CompareStringSetpoints(u18N.PRESSURE_UNITS,
						DisplayPressureUnit, other.DisplayPressureUnit));

			entries.AddRange(CompareComponents(u18N.OVEN, this.m_oven, other.m_oven));
			entries.AddRange(CompareComponents(u18N.COLUMN, this.m_columns, other.m_columns));
			entries.AddRange(CompareComponents(u18N.QQQ, this.m_qqq, other.m_qqq));
			entries.AddRange(CompareComponents(u18N.ALS, this.m_Als, other.m_Als));
			entries.AddRange(CompareComponents(u18N.MiniSampleStation, this.m_Mss, other.m_Mss));
			entries.AddRange(CompareComponentDictionaries(u18N.INLET, m_inlets, other.m_inlets));
			entries.AddRange(CompareComponentDictionaries(u18N.DETECTOR, m_detectors, other.m_detectors));
			entries.AddRange(CompareComponentDictionaries(u18N.VALVES, m_valves, other.m_valves));
			entries.AddRange(CompareComponentDictionaries(u18N.AUX_HEATERS, m_auxHs, other.m_auxHs));
			entries.AddRange(CompareComponentDictionaries(u18N.APC, m_APCs, other.m_APCs));
			entries.AddRange(CompareComponentDictionaries(u18N.PCM, m_PCMs, other.m_PCMs));

			entries.AddRange(this.CompareGCxGC(other.GCxGCValve, other));
			entries.AddRange(this.CompareValveBox(other.m_valveBox, other));
			
			entries.AddRange(CompareSignalReport(other));
			entries.AddRange(CompareRunEvents(other));

			rval.AuditTrailEntryType = entries.ToArray();
			return rval;
		}

		#region Reporting
		/// <summary>
		/// Builds one report section holding one table, whose rows depend on the kind of schedule.
		/// </summary>
		private static SectionType FormatInstrumentScheduleXML(InstrumentScheduleEntryType[] schedule)
		{
			SectionType st = new SectionType();
			st.ID = "SCHEDULE";
			st.Name = u18N.InstrumentSchedule;

			TableType tt = new TableType();
			tt.ID = "SCHEDULE";
			tt.Name = u18N.InstrumentSchedule;

			List<RowType> rows = new List<RowType>();

			IEnumerable<PowerOptionDay> days = InstrumentSchedule.WSDLScheduleToUISchedule(schedule, null);

			// Scan for Wake action to find bool flags of Wake to condition and active on GC
			InstrumentSchedule.WakeOptions wakeFlags = new InstrumentSchedule.WakeOptions();
			// Only the first wake entry sets the flags. With no wake entry, the default
			// WakeOptions values are reported.
			foreach (InstrumentScheduleEntryType act in schedule)
			{
				if (InstrumentScheduleOperationType.wake == act.Action)
				{
					wakeFlags.RunConditioning = act.RunConditioningMethod;
					wakeFlags.WakeToActive = act.WakeToActive;
					break;
				}
			}

			{
				PowerOptionDay[] simplified = days.ToArray();

				PowerScheduleType type = InstrumentSchedule.DetermineType(simplified);

				st.Parameter = new ParameterType[]
				{
					new ParameterType("TYPE", InstrumentSchedule.FormatScheduleType(type)),
					new ParameterType("PERFORM_CONDITIONING_RUN", (wakeFlags.RunConditioning) ? u18N.YES : u18N.NO),
					new ParameterType("WAKE_TO_ACTIVE", (wakeFlags.WakeToActive) ? u18N.YES : u18N.NO),
				};

				RowType r;
				// SevenDaysOn prints simplified[0] as daily. FiveAndTwoOn prints simplified[1] as
				// weekdays and simplified[0] as weekend. FiveAndTwoOff prints only weekdays.
				// Custom prints every day under its own name.
				switch (type)
				{
					case PowerScheduleType.SevenDaysOn:
						rows.Add(FormatPowerOptionDayXML(simplified[0], false, u18N.ScheduleDaily));
						break;
					case PowerScheduleType.FiveAndTwoOn:
						rows.Add(FormatPowerOptionDayXML(simplified[1], false, u18N.ScheduleWeekdays, 0));
						rows.Add(FormatPowerOptionDayXML(simplified[0], false, u18N.ScheduleWeekend,   1));
						break;
					case PowerScheduleType.FiveAndTwoOff:
						rows.Add(FormatPowerOptionDayXML(simplified[1], false, u18N.ScheduleWeekdays, 0));
						break;
					case PowerScheduleType.Custom:
						int index = 0;
						foreach (PowerOptionDay pod in simplified)
						{
							// Days with neither a sleep nor a wake give no row, but index still
							// advances, so each row's RowIndex keeps its day's position.
							r = FormatPowerOptionDayXML(pod, true, string.Empty, index);
							if (r != null)
							{
								rows.Add(r);
							}
							index++;
						}
						break;
				}
			}
			tt.Row = rows.ToArray();
			st.Table = new TableType[] { tt };
			return st;
		}

		/// <summary>
		/// Print string for instrument schedule, or for 1 day in the instrument schedule.
		/// </summary>
		private static RowType FormatPowerOptionDayXML(PowerOptionDay powerOptionDay, bool printDay, string dayName, int index = 0)
		{
			// Returns null when the day neither sleeps nor wakes. Otherwise the parameters are
			// ordered day, sleep, wake, and an unused action shows the localized "no".
			RowType rval = null;

			if (powerOptionDay.SleepsToday || powerOptionDay.WakesToday)
			{
				rval = new RowType();
				rval.RowIndex = index;

				ParameterType day = new ParameterType("DAY",
										(printDay) ? powerOptionDay.LocalizedName : dayName);

				ParameterType wake = new ParameterType("WAKE",
											(powerOptionDay.WakesToday) ?
											string.Format(u18N.WakeAtTimeFormat, powerOptionDay.WakeTime) :
											u18N.NO);

				ParameterType sleep = new ParameterType("SLEEP",
											(powerOptionDay.SleepsToday) ?
											string.Format(u18N.SleepAtTimeFormat,
											powerOptionDay.SleepTime) : u18N.NO);

				rval.Parameter = new ParameterType[] { day, sleep, wake };
			}
			return rval;
		}
		#endregion
		#endregion debug
	}
}
