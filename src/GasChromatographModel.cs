/*
 * Builds a complete synthetic GC instrument description, a configuration plus a matching method,
 * from arrays of device IDs, flags and valve types, and returns both wrapped in a
 * GCContextualMethod. One static method fills a GC_Configuration, split into Fixed and Variable
 * parts, and a Method side by side, section by section. Helpers fill the inlet, detector,
 * autosampler and APC sections. The valves array does two jobs: its first nine slots act as
 * switches for accessories and model choices, and slots from index 9 onward supply the real valve
 * types. The finishing block reads objects that earlier sections created, so the sections must run
 * in the order written.
 */
using System;
using System.Xml.Serialization;

using Agilent.Analytical.WS7890.Client;

namespace Agilent.Analytical.GC7890.GCModel
{
	public partial class GasChromatograph : GCComponent, IDisposable
	{
		#region Configuration
		/// <summary>
		/// Entry point for building the synthetic instrument. TAuxs, PCMs and APCs are read at
		/// indexes 0 to 2 without length checks, so each needs at least three entries. valves is
		/// read at fixed indexes up to 8, but some of those reads happen only on certain branches:
		/// index 7 is read only when valves[5] is None, and index 8 only when valves[5] is not None
		/// and valves[3] is None. A short array therefore throws IndexOutOfRangeException only on
		/// the paths that reach a missing index. Both inletIds and DetectorIds may be empty,
		/// because every read of them is guarded by a length check.
		/// </summary>
		public static GCContextualMethod SynthesizeWSDLConfiguration(
			DeviceTypeID[] inletIds, DeviceTypeID[] DetectorIds, PositionID[] TAuxs, bool[] APCs, bool[] PCMs, ValveType[] valves)
		{
    		#region Create Entities

    		#region Synthesize GC Config

    		    // The configuration and the method are built together so that each configured
    		    // device gets a matching method entry. Units are fixed to kPa here, and this fits
    		    // the pressure setpoints of about 90000 to 99000 used further down.
    		    var gcConfiguration = new GC_Configuration();
    			gcConfiguration.Fixed = new GC_ConfigurationFixed();
    			gcConfiguration.Variable = new VariableConfiguration();
    			gcConfiguration.Variable.AutoPrepRunEnabled = false;
    			gcConfiguration.Variable.PressureUnits = PressureUnitsEnum.kPa;

    			var method = new Method();
    			method.GC = new MethodGC();

    			
    			#region Firmware and Oven
    			gcConfiguration.Fixed.FWRevision = new FirmwareRevisionInfo();
    			gcConfiguration.Fixed.FWRevision.BootLoader = "BL0.0";
    			gcConfiguration.Fixed.FWRevision.Font = "Font 0";
    			gcConfiguration.Fixed.FWRevision.FPGA = "FPGA 0.0";
    			// valves[5] sets the firmware application string. The same slot also decides the
    			// column LockedSpecified flag, the valve count, and which of the two model names
    			// the else branch of the model block picks.
    			gcConfiguration.Fixed.FWRevision.GCApplication = valves[5] == ValveType.None ? "A.01.99" : "B.02.99";
    			gcConfiguration.Fixed.FWRevision.Manufacturing = "Man12345678";
    			
    			gcConfiguration.Variable.Oven = new OvenInfo();
    			gcConfiguration.Variable.Oven.Type = OvenType.Analytical;
    			gcConfiguration.Variable.Oven.Voltage = ACVoltageID.Volts220;
    			gcConfiguration.Variable.Oven.MaximumTemperature = 325;

    			gcConfiguration.Fixed.CryoType = CryoTypeID.LN2;

    			method.GC.Oven = new OvenMethod();
    			method.GC.Oven.Setpoints = new OvenMethodSetpoints();
    			// The oven temperature control is given an initial value and two ramp segments.
    			// The GC5975 branch of the finishing block later zeroes its initial value and hold
    			// time.
    			method.GC.Oven.Setpoints.Temperature = MakeRampControl(35, 1.0, OnOffState.On, MakeRampSegment(40, 1.0, 5.0), MakeRampSegment(50, 2.0, 10.0));
    			method.GC.Oven.DeterminesReadiness = true;
    			method.GC.Oven.Setpoints.EquilibrationTime = 1.0;
    			method.GC.PostRunHoldTime = 0.0;
    			method.GC.Oven.Setpoints.UseCryo = OnOffState.Off;
    		    #endregion

    			#region TAux
                // NewArray returns arrays whose elements already exist, so the loop below can set
                // properties without creating each element. Heater slots whose position is NONE
                // keep those defaults, and their method Temperature stays null.
                gcConfiguration.Fixed.AuxHeater = Utility.NewArray<HeaterFixedInfo>(3);
    			gcConfiguration.Variable.AuxHeater = Utility.NewArray<HeaterVariableInfo>(3);
    			method.GC.AuxThermalZone = Utility.NewArray<AuxThermalZoneMethod>(3);

    			// Exactly three aux thermal zones are set up, one per TAuxs entry. Extra TAuxs
    			// entries are ignored.
    			for ( int tauxid0 = 0; tauxid0 < 3; tauxid0++)
    			{
    				if (TAuxs[tauxid0] != PositionID.NONE)
    				{
    					gcConfiguration.Fixed.AuxHeater[tauxid0].ConfiguredForGC = true;
						// Power rises by 5 per slot: slot 0 gets 15.0, slot 1 gets 20.0 and slot 2
						// gets 25.0.
						gcConfiguration.Fixed.AuxHeater[tauxid0].Power = 15.0 + 5 * tauxid0;

						// The displayed names are 1-based ("Heater 1" to "Heater 3"), while the
						// array index is 0-based.
						gcConfiguration.Variable.AuxHeater[tauxid0].Name = "Heater " + Convert.ToString(tauxid0+1);
						gcConfiguration.Variable.AuxHeater[tauxid0].Type = TAuxs[tauxid0];

						// The setpoint is 11 times the 1-based slot number, so the three slots get
						// 11, 22 and 33. No ramp segments are passed.
						method.GC.AuxThermalZone[tauxid0].Temperature = MakeRampControl(11 * (tauxid0+1), 100.0, OnOffState.On, null);
						method.GC.AuxThermalZone[tauxid0].DeterminesReadiness = true;

						// Only the low-temperature and aux positions get an explicit cryo type.
						// Any other position leaves CryoTypeSpecified unset, so no cryo type is
						// serialized for it.
						switch (TAuxs[tauxid0])
						{
						case PositionID.LowTempAux1:
						case PositionID.LowTempAux2:
							// Specifies LN2 for low cryo models
							gcConfiguration.Variable.AuxHeater[tauxid0].CryoType = CryoTypeID.LN2;
							gcConfiguration.Variable.AuxHeater[tauxid0].CryoTypeSpecified = true;
							break;
						case PositionID.AuxTempAux1:
							// Specifies Co2 for aux models
							gcConfiguration.Variable.AuxHeater[tauxid0].CryoType = CryoTypeID.Co2;
							gcConfiguration.Variable.AuxHeater[tauxid0].CryoTypeSpecified = true;
							break;
						}

    					// The cryo valve and an empty CryoControl are added for every configured
    					// heater, whatever its position type.
    					gcConfiguration.Fixed.AuxHeater[tauxid0].CryoValve = 1;
    						gcConfiguration.Fixed.AuxHeater[tauxid0].CryoValveSpecified = true;
    						method.GC.AuxThermalZone[tauxid0].CryoSetpoints = new CryoControl();
    				}
    			}

    			#endregion

    			// Inlets and detectors are filled in by the helper methods before the column
    			// section below, which reads the same inletIds and DetectorIds arrays to wire
    			// columns 0 and 1.
    			MakeInlets(inletIds, gcConfiguration, method);
    			MakeDetectors(DetectorIds, gcConfiguration, method);

    			#region Columns
    			// All six columns share the same physical description and are attached to the oven
    			// heater. Only columns 0 and 1 may get connections below.
    			gcConfiguration.Variable.Column = Utility.NewArray<GC_ColumnInfo>(6);
    			method.GC.Column = Utility.NewArray<ColumnMethod>(6);

    			for (var col = 0; col < gcConfiguration.Variable.Column.Length; ++col)
    			{
    				gcConfiguration.Variable.Column[col].Present = true;
    				gcConfiguration.Variable.Column[col].Name = "Agilent 19091J-413";
    				gcConfiguration.Variable.Column[col].NominalDiameter = 0.32E-3;
    				gcConfiguration.Variable.Column[col].NominalLength = 30.0;
    				gcConfiguration.Variable.Column[col].FilmThickness = 2.5E-06;
					gcConfiguration.Variable.Column[col].ColumnMaxTemp = 325.0f;
					gcConfiguration.Variable.Column[col].HeaterID = ThermalZoneID.Oven;
					// LockedSpecified follows valves[5], so the Locked value of false is
					// serialized only when that slot is set.
					gcConfiguration.Variable.Column[col].LockedSpecified = valves[5] != ValveType.None;
					gcConfiguration.Variable.Column[col].Locked = false;


    				method.GC.Column[col].DeterminesReadiness = true;
    				method.GC.Column[col].Setpoints = new ColumnMethodSetpoints();
    				method.GC.Column[col].Setpoints.Mode = ColumnFlowModeEnum.ConstantFlow;
    				method.GC.Column[col].Setpoints.Flow = new RampControl();
    				// Each column gets a constant flow of 10 plus its index: column 0 gets 10 and
    				// column 5 gets 15.
    				method.GC.Column[col].Setpoints.Flow.InitialValue = 10 + col;
    			}

    			// Column 0 is connected only when the first inlet is known. Its outlet goes to the
    			// left detector only if detector 0 is also known, and otherwise stays Unknown.
    			// valves[4] decides the tag setup.
    			if (inletIds.Length > 0 && inletIds[0] != DeviceTypeID.Unknown)
    			{
    				gcConfiguration.Variable.Column[0].InletConnection = PneumaticConnectionEnum.Right;
    				gcConfiguration.Variable.Column[0].OutletConnection = DetectorIds.Length > 0 && DetectorIds[0] != DeviceTypeID.Unknown ? PneumaticConnectionEnum.DetectorLeft : PneumaticConnectionEnum.Unknown;
    				SetupColumnTag(gcConfiguration.Variable.Column[0], valves[4] != ValveType.None);
    			}

    			// Column 1 follows the same rule using the second inlet and the second detector,
    			// and connects to the right detector.
    			if (inletIds.Length > 1 && inletIds[1] != DeviceTypeID.Unknown)
    			{
    				gcConfiguration.Variable.Column[1].InletConnection = PneumaticConnectionEnum.Inlet;
    				gcConfiguration.Variable.Column[1].OutletConnection = DetectorIds.Length > 1 && DetectorIds[1] != DeviceTypeID.Unknown ? PneumaticConnectionEnum.DetectorRight : PneumaticConnectionEnum.Unknown;
    				SetupColumnTag(gcConfiguration.Variable.Column[1], valves[4] != ValveType.None);
    			}
    			#endregion

    			#region Counters

    			// The array size must match the twelve assignments below. Any slot left unassigned
    			// would stay null.
    			gcConfiguration.Variable.Counter = new CounterInfo[12];

    			// Every counter uses the same pair of thresholds: an email action at 42 and a stop
    			// action at 50.
    			const int defaultLynxLimit = 42;
    			const int defaultMaxLimit = 50;

    			gcConfiguration.Variable.Counter[0] = GCCounter.MakeCounterInfo(EncodeCounterID("IFSP"), CounterTypeID.Liner,
    				GCCounter.MakeCounterThresholdInfo(CounterActionID.Email, defaultLynxLimit),
    				GCCounter.MakeCounterThresholdInfo(CounterActionID.Stop, defaultMaxLimit));
    			gcConfiguration.Variable.Counter[1] = GCCounter.MakeCounterInfo(EncodeCounterID("IBSP"), CounterTypeID.Liner,
    				GCCounter.MakeCounterThresholdInfo(CounterActionID.Email, defaultLynxLimit),
    				GCCounter.MakeCounterThresholdInfo(CounterActionID.Stop, defaultMaxLimit));
    			gcConfiguration.Variable.Counter[2] = GCCounter.MakeCounterInfo(EncodeCounterID("IBLN"), CounterTypeID.Liner,
    				GCCounter.MakeCounterThresholdInfo(CounterActionID.Email, defaultLynxLimit),
    				GCCounter.MakeCounterThresholdInfo(CounterActionID.Stop, defaultMaxLimit));
    			gcConfiguration.Variable.Counter[3] = GCCounter.MakeCounterInfo(EncodeCounterID("IBSV"), CounterTypeID.Liner,
    				GCCounter.MakeCounterThresholdInfo(CounterActionID.Email, defaultLynxLimit),
    				GCCounter.MakeCounterThresholdInfo(CounterActionID.Stop, defaultMaxLimit));
    			gcConfiguration.Variable.Counter[4] = GCCounter.MakeCounterInfo(EncodeCounterID("IBGS"), CounterTypeID.Liner,
    				GCCounter.MakeCounterThresholdInfo(CounterActionID.Email, defaultLynxLimit),
    				GCCounter.MakeCounterThresholdInfo(CounterActionID.Stop, defaultMaxLimit));

    			gcConfiguration.Variable.Counter[5] = GCCounter.MakeCounterInfo(EncodeCounterID("DFJT"), CounterTypeID.Liner,
    				GCCounter.MakeCounterThresholdInfo(CounterActionID.Email, defaultLynxLimit),
    				GCCounter.MakeCounterThresholdInfo(CounterActionID.Stop, defaultMaxLimit));
    			gcConfiguration.Variable.Counter[6] = GCCounter.MakeCounterInfo(EncodeCounterID("DFCA"), CounterTypeID.Liner,
    				GCCounter.MakeCounterThresholdInfo(CounterActionID.Email, defaultLynxLimit),
    				GCCounter.MakeCounterThresholdInfo(CounterActionID.Stop, defaultMaxLimit));
    			gcConfiguration.Variable.Counter[7] = GCCounter.MakeCounterInfo(EncodeCounterID("DFIG"), CounterTypeID.Flame,
    				GCCounter.MakeCounterThresholdInfo(CounterActionID.Email, defaultLynxLimit),
    				GCCounter.MakeCounterThresholdInfo(CounterActionID.Stop, defaultMaxLimit));

    			gcConfiguration.Variable.Counter[8] = GCCounter.MakeCounterInfo(EncodeCounterID("DBIG"), CounterTypeID.Flame,
    				GCCounter.MakeCounterThresholdInfo(CounterActionID.Email, defaultLynxLimit),
    				GCCounter.MakeCounterThresholdInfo(CounterActionID.Stop, defaultMaxLimit));
    			gcConfiguration.Variable.Counter[9] = GCCounter.MakeCounterInfo(EncodeCounterID("DBPM"), CounterTypeID.Flame,
    				GCCounter.MakeCounterThresholdInfo(CounterActionID.Email, defaultLynxLimit),
    				GCCounter.MakeCounterThresholdInfo(CounterActionID.Stop, defaultMaxLimit));

    			gcConfiguration.Variable.Counter[10] = GCCounter.MakeCounterInfo(EncodeCounterID("C1IC"), CounterTypeID.Liner,
    				GCCounter.MakeCounterThresholdInfo(CounterActionID.Email, defaultLynxLimit),
    				GCCounter.MakeCounterThresholdInfo(CounterActionID.Stop, defaultMaxLimit));
    			gcConfiguration.Variable.Counter[11] = GCCounter.MakeCounterInfo(EncodeCounterID("C1OC"), CounterTypeID.Liner,
    				GCCounter.MakeCounterThresholdInfo(CounterActionID.Email, defaultLynxLimit),
    				GCCounter.MakeCounterThresholdInfo(CounterActionID.Stop, defaultMaxLimit));

    			// The counter enables depend on the inlets. More than four inlet IDs enable a list
    			// of all twelve counters, of which three are set to true. Two known leading inlets
    			// enable only the last two counters. Anything else gives an empty array, never
    			// null. For example, inletIds of length 2 holding two known IDs gives the
    			// two-entry list.
    			if (inletIds.Length > 4)
    			{
    				method.Counter = new CounterEnable[]
    				{
    					GCCounter.MakeCounterEnable(EncodeCounterID("IFSP"), true),
    					GCCounter.MakeCounterEnable(EncodeCounterID("IBSP"), false),
    					GCCounter.MakeCounterEnable(EncodeCounterID("IBLN"), false),
    					GCCounter.MakeCounterEnable(EncodeCounterID("IBSV"), false),
    					GCCounter.MakeCounterEnable(EncodeCounterID("IBGS"), false),
    					GCCounter.MakeCounterEnable(EncodeCounterID("DFJT"), false),
    					GCCounter.MakeCounterEnable(EncodeCounterID("DFCA"), false),
    					GCCounter.MakeCounterEnable(EncodeCounterID("DFIG"), false),
    					GCCounter.MakeCounterEnable(EncodeCounterID("DBIG"), false),
    					GCCounter.MakeCounterEnable(EncodeCounterID("DBPM"), false),
    					GCCounter.MakeCounterEnable(EncodeCounterID("C1IC"), true),
    					GCCounter.MakeCounterEnable(EncodeCounterID("C1OC"), true)
    				};
    			}
    			else if (inletIds.Length >= 2 && inletIds[0] != DeviceTypeID.Unknown && inletIds[1] != DeviceTypeID.Unknown)
    			{
    				method.Counter = new CounterEnable[]
    				{
    					GCCounter.MakeCounterEnable(EncodeCounterID("C1IC"), true),
    					GCCounter.MakeCounterEnable(EncodeCounterID("C1OC"), true)
    				};
    			}
    			else
    			{
    				method.Counter = new CounterEnable[] { };
    			}

    			#endregion Counters

    			#region Valve and GCxGC Valve Stuff
                // valveLength is 8 only when valves[5] is None and valves[7] is set. For example,
                // valves[5]=None and valves[7]=GasSampling gives 8, while any non-None valves[5]
                // gives 12. Only the 12-slot layout sets the switch flag.
                int valveLength = valves[5] == ValveType.None && valves[7] != ValveType.None ? 8 : 12;
                if (valveLength == 12)
                {
                    // Set BAXTER switch configuration (set automatically)
                    gcConfiguration.Fixed.BaxterConfigured = gcConfiguration.Fixed.BaxterConfiguredSpecified = true;
                }
                gcConfiguration.Fixed.Valve = Utility.NewArray<GC_ConfigurationFixedValve>(valveLength);
                gcConfiguration.Variable.Valve = Utility.NewArray<VariableConfigurationValve>(valveLength);
                method.GC.Valve = Utility.NewArray<ValveMethod>(valveLength);

                gcConfiguration.Fixed.Valve[ 4].ConfiguredForGC = true;
                gcConfiguration.Fixed.Valve[ 5].ConfiguredForGC = true;
                gcConfiguration.Fixed.Valve[ 6].ConfiguredForGC = true;
                gcConfiguration.Fixed.Valve[ 7].ConfiguredForGC = true;

                // Real valve types start at valves[9]. With a 12-element valves array, valves[9]
                // to valves[11] fill slots 0 to 2, and every later slot falls to the else branch
                // as None and not configured.
                int valvePos = 9;
                for (int i = 0; i < gcConfiguration.Variable.Valve.Length; i++)
                {
                    if (valvePos < valves.Length)
                    {
                        gcConfiguration.Variable.Valve[i].Type = valves[valvePos];
                        // The loop sets ConfiguredForGC for every slot on both branches, so this
                        // value is what each slot ends with.
                        gcConfiguration.Fixed.Valve[i].ConfiguredForGC = valves[valvePos] != ValveType.None;
                        // A set valve gets a name made from its type and its 1-based slot, for
                        // example "Syn-GasSampling #1". A None slot gets an empty name.
                        gcConfiguration.Variable.Valve[i].Name = valves[valvePos] == ValveType.None ? String.Empty : $"Syn-{valves[valvePos].ToString()} #{i+1}";
                        switch (gcConfiguration.Variable.Valve[i].Type)
                        {
                            case ValveType.GasSampling:
                                // Only gas sampling and multiposition valves get a method entry;
                                // other types keep the default ValveMethod created by NewArray.
                                method.GC.Valve[i].GasSamplingValve = new GasSamplingValveControl() { InjectTime = 0.5, LoadTime = 0.5, };
                                break;
                            case ValveType.Multiposition:
                                method.GC.Valve[i].MultipositionValve = GCValve.MakeMpvMethod();
                                break;
                        }
                        // valvePos moves forward only when an entry is used, so the valves array
                        // is read in order with no gaps.
                        valvePos++;
                    }
                    else
                    {
                        gcConfiguration.Variable.Valve[i].Type = ValveType.None;
                        gcConfiguration.Fixed.Valve[i].ConfiguredForGC = false;
                    }
                }

    			// MakeALS must run before the finishing block, because the GC5975 branch there
    			// reads Fixed.ALS.BackInjector and Fixed.ALS.Tray directly.
    			MakeALS(gcConfiguration, method, valves[2] != ValveType.None);    
    			
    			// valves[1] turns on the GCxGC modulator. Its configuration and its method are
    			// created together, with fixed timing values.
    			if (valves[1] != ValveType.None)
                {
                    // Add PoP
		    	    gcConfiguration.Fixed.GCxGCValve = new PoP_DeviceInfo();
		    	    gcConfiguration.Fixed.GCxGCValve.ConfiguredForGC = true;
                    method.GC.GCxGCValve = new GCxGCValveMethod();
                        method.GC.GCxGCValve.ValveIdleState = OnOffState.On;
                        method.GC.GCxGCValve.ModulationTime = 4.56E3;
                        method.GC.GCxGCValve.SampleTime = 0.789E3;
                        method.GC.GCxGCValve.DelayTime = 1.230E3;
                }

    			// The ValveBox object is always created, so a consumer never sees null there. Only
    			// its ConfiguredForGC flag and the method entry depend on valves[0].
    			gcConfiguration.Fixed.ValveBox = new GC_ConfigurationFixedValveBox();
    			if (valves[0] != ValveType.None)
    			{
    				// Add Valve Box
    				gcConfiguration.Fixed.ValveBox.ConfiguredForGC = true;
    				// The valve box always has two heaters, and only the first is marked as
    				// configured.
    				gcConfiguration.Fixed.ValveBox.Heater = Utility.NewArray<HeaterFixedInfo>(2);
    				gcConfiguration.Fixed.ValveBox.Heater[0].ConfiguredForGC = true;
    				gcConfiguration.Fixed.ValveBox.Heater[1].ConfiguredForGC = false;

    				method.GC.ValveBox = new ValveBoxMethod();

    				method.GC.ValveBox.DeterminesReadiness = true;
    				method.GC.ValveBox.DeterminesReadinessSpecified = true;
    				method.GC.ValveBox.HeaterState = OnOffState.On;
    				method.GC.ValveBox.Temperature = 34.5;
    				method.GC.ValveBox.TemperatureSpecified = true;
    			}
    			else
    			{
    				gcConfiguration.Fixed.ValveBox.ConfiguredForGC = false;
    			}
    			#endregion Valve, PoP, ValveBox

    			#region Event Tables
    			// Event tables are filled only when more than four inlet IDs are passed. In every
    			// other case both event lists are left unset.
    			if (inletIds.Length > 4)
    			{
    				var revents = new RuntimeEvent[maxPersistentRuntimeEvents];
    				for (int ipers = 0; ipers < revents.Length; ipers++)
    				{
    					// Persistent events are spaced 0.01 apart, starting at time 0.
    					revents[ipers] = MakeEvent(0.01 * ipers);
    				}

    				method.GC.PersistentRuntimeEvents = revents;

    				revents = new RuntimeEvent[maxVolatileRuntimeEvents];
    				for (int ivol = 0; ivol < revents.Length; ivol++)
    				{
    					// Volatile events continue where the persistent ones stop, so the two
    					// lists never share a time. With N persistent events, volatile event i
    					// gets the time 0.01 times (i + N).
    					revents[ivol] = MakeEvent(0.01 * (ivol + method.GC.PersistentRuntimeEvents.Length));
    				}

    				method.GC.VolatileRuntimeEvents = revents;
    			}
    			#endregion Event Tables

    			#region PCMs
                // Three PCM slots always exist, one per PCMs flag. Each slot gets its own pair of
                // channel gases, names and setpoints below.
                var pcmInfo = Utility.NewArray<GC_ConfigurationFixedPCM>(3);
    			gcConfiguration.Fixed.PCM = pcmInfo;

                var gcPCMInfo = Utility.NewArray<GC_PCMInfo>(3);
    			gcConfiguration.Variable.PCM = gcPCMInfo;

                var pcmModuleConfig = Utility.NewArray<PCMModuleControl>(3);
    			method.GC.PCM = pcmModuleConfig;

    			// Add three PCM modules
    			if (PCMs[0])
                {
                // An enabled module gets an EPC typed as an aux control device, plus a heater
                // entry, channel descriptions and method setpoints for both channels.
                pcmInfo[0].EPC = new PoP_DeviceInfo();
                pcmInfo[0].Heater = new HeaterFixedInfo();
                pcmInfo[0].EPC.ConfiguredForGC = true;
                pcmInfo[0].EPC.TypeID = DeviceTypeID.AuxControl;

                gcPCMInfo[0].ChannelA = new ChannelType();
    			gcPCMInfo[0].ChannelA.Gas = GasID.Helium;
    			gcPCMInfo[0].ChannelA.Name = "PCM0-A";
                gcPCMInfo[0].ChannelB = new GC_PCMInfoChannelB();
    			gcPCMInfo[0].ChannelB.Gas = GasID.Unknown;
    			gcPCMInfo[0].ChannelB.Name = "PCM0-B";
                gcPCMInfo[0].ChannelB.ControlMode = PressureControlModeID.Column;

    			pcmModuleConfig[0].ChannelA = new PCMModuleControlChannelA();
    			pcmModuleConfig[0].ChannelA.DeterminesReadiness = true;
                pcmModuleConfig[0].ChannelA.Setpoints = new PCMModuleControlChannelASetpoints();
    			pcmModuleConfig[0].ChannelA.Setpoints.Mode = PressureControlModeID.Column;
    			pcmModuleConfig[0].ChannelA.Setpoints.Pneumatics = MakeRampControl(2.0, 0.0, OnOffState.On, null);

    			pcmModuleConfig[0].ChannelB = new PCMModuleControlChannelB();
    			pcmModuleConfig[0].ChannelB.DeterminesReadiness = true;
    			pcmModuleConfig[0].ChannelB.Pressure = MakeRampControl(98000.0, 0.0, OnOffState.On, null);
    			}
                else
                {
				// A disabled module gets only an EPC marked not configured. Its Heater stays
				// unset, and its variable and method entries keep the defaults from NewArray.
				pcmInfo[0].EPC = new PoP_DeviceInfo();
				pcmInfo[0].EPC.ConfiguredForGC = false;
                }

    			if (PCMs[1])
                {
                pcmInfo[1].EPC = new PoP_DeviceInfo();
                pcmInfo[1].Heater = new HeaterFixedInfo();
                pcmInfo[1].EPC.ConfiguredForGC = true;
                pcmInfo[1].EPC.TypeID = DeviceTypeID.AuxControl;

                gcPCMInfo[1].ChannelA = new ChannelType();
    			gcPCMInfo[1].ChannelA.Gas = GasID.Air;
    			gcPCMInfo[1].ChannelA.Name = "PCM1-A";
                gcPCMInfo[1].ChannelB = new GC_PCMInfoChannelB();
    			gcPCMInfo[1].ChannelB.Gas = GasID.Hydrogen;
    			gcPCMInfo[1].ChannelB.Name = "PCM1-B";
                gcPCMInfo[1].ChannelB.ControlMode = PressureControlModeID.Column;

    			pcmModuleConfig[1].ChannelA = new PCMModuleControlChannelA();
    			pcmModuleConfig[1].ChannelA.DeterminesReadiness = true;
                pcmModuleConfig[1].ChannelA.Setpoints = new PCMModuleControlChannelASetpoints();
    			pcmModuleConfig[1].ChannelA.Setpoints.Mode = PressureControlModeID.Column;
    			pcmModuleConfig[1].ChannelA.Setpoints.Pneumatics = MakeRampControl(3.0, 0.0, OnOffState.On, null);

    			pcmModuleConfig[1].ChannelB = new PCMModuleControlChannelB();
    			pcmModuleConfig[1].ChannelB.DeterminesReadiness = true;
    			// Unlike the other two modules, PCM 1 channel B ramps from its initial pressure
    			// through one segment toward 95000.
    			pcmModuleConfig[1].ChannelB.Pressure = MakeRampControl(90000.0, 0.0, OnOffState.On, MakeRampSegment(95000.0, 1E4, 5.0));
    			}
                else
                {
				pcmInfo[1].EPC = new PoP_DeviceInfo();
				pcmInfo[1].EPC.ConfiguredForGC = false;
                }

    			if (PCMs[2])
                {
                pcmInfo[2].EPC = new PoP_DeviceInfo();
                pcmInfo[2].Heater = new HeaterFixedInfo();
                pcmInfo[2].EPC.ConfiguredForGC = true;
                pcmInfo[2].EPC.TypeID = DeviceTypeID.AuxControl;

				gcPCMInfo[2].ChannelA = new ChannelType();
				gcPCMInfo[2].ChannelA.Gas = GasID.HP_Helium;
				gcPCMInfo[2].ChannelA.Name = "PCM2-A";
				gcPCMInfo[2].ChannelB = new GC_PCMInfoChannelB();
				gcPCMInfo[2].ChannelB.Gas = GasID.Nitrogen;
				gcPCMInfo[2].ChannelB.Name = "PCM2-B";
				// PCM 2 channel B uses the QQQ control mode, while PCM 0 and PCM 1 use the Column
				// mode.
				gcPCMInfo[2].ChannelB.ControlMode = PressureControlModeID.QQQ;

				pcmModuleConfig[2].ChannelA = new PCMModuleControlChannelA();
				pcmModuleConfig[2].ChannelA.DeterminesReadiness = true;
				pcmModuleConfig[2].ChannelA.Setpoints = new PCMModuleControlChannelASetpoints();
				pcmModuleConfig[2].ChannelA.Setpoints.Mode = PressureControlModeID.Column;
				pcmModuleConfig[2].ChannelA.Setpoints.Pneumatics = MakeRampControl(4.0, 0.0, OnOffState.On, null);

				pcmModuleConfig[2].ChannelB = new PCMModuleControlChannelB();
				pcmModuleConfig[2].ChannelB.DeterminesReadiness = true;
				pcmModuleConfig[2].ChannelB.Pressure = MakeRampControl(99000.0, 0.0, OnOffState.On, null);
				}
                else
                {
				pcmInfo[2].EPC = new PoP_DeviceInfo();
				pcmInfo[2].EPC.ConfiguredForGC = false;
                }
    			#endregion PCMs

    			#region APCs

				// CreateAPCModule fills each slot through out parameters, so all three slots are
				// assigned whether the flag is on or off.
				var apcInfo = new PoP_DeviceInfo[3];
				var gcAPCInfo = new APCInfoType[3];
				var apcModuleConfig = new AuxPressureMethod[3][];

                CreateAPCModule(APCs[0], out apcInfo[0], out gcAPCInfo[0], out apcModuleConfig[0]);
                CreateAPCModule(APCs[1], out apcInfo[1], out gcAPCInfo[1], out apcModuleConfig[1]);
                CreateAPCModule(APCs[2], out apcInfo[2], out gcAPCInfo[2], out apcModuleConfig[2]);

				gcConfiguration.Fixed.APC = apcInfo;
				gcConfiguration.Variable.APC = gcAPCInfo;
				// The method's nine aux pressure entries flatten the per-module arrays in module
				// order: module 0 channels 0 to 2, then module 1, then module 2. This needs every
				// returned module array to have at least three entries.
				method.GC.AuxPressure = new AuxPressureMethod[]
				{
					apcModuleConfig[0][0], apcModuleConfig[0][1], apcModuleConfig[0][2],
					apcModuleConfig[1][0], apcModuleConfig[1][1], apcModuleConfig[1][2],
					apcModuleConfig[2][0], apcModuleConfig[2][1], apcModuleConfig[2][2]
				};

				// The length check makes the fourth APC flag optional, so a three-element APCs
				// array skips the QQQ device without throwing.
				if (APCs.Length > 3 && APCs[3])
				{
					gcConfiguration.Fixed.QQQ = new PoP_DeviceInfo();
					gcConfiguration.Fixed.QQQ.ConfiguredForGC = true;
					gcConfiguration.Fixed.QQQ.TypeID = DeviceTypeID.QQQ;

					gcConfiguration.Variable.QQQ = new ChannelType();
					gcConfiguration.Variable.QQQ.Name = String.Empty;
					gcConfiguration.Variable.QQQ.Gas = GasID.HP_Helium;

					method.GC.QQQ = new QQQMethod();
					method.GC.QQQ.DeterminesReadiness = true;
					method.GC.QQQ.StateHe = OnOffState.On;
					method.GC.QQQ.FlowHe = 1.1;
					method.GC.QQQ.StateN2Ar = OnOffState.On;
					method.GC.QQQ.FlowN2Ar = 1.2;
				}
				#endregion APCs

				#region MSS

				// Like the other accessory slots, any non-None type in valves[6] adds the MSS.
				if (valves[6] != ValveType.None)
				{
					// The MSS gets fixed identity strings, vacuum mode and a full setpoint set,
					// and its method takes part in readiness.
					gcConfiguration.Fixed.MSS = new MSSInfo();
					gcConfiguration.Fixed.MSS.Model = "G4370M";
					gcConfiguration.Fixed.MSS.FirmwareRev = "M.1.2.3.4";
					gcConfiguration.Fixed.MSS.ManufacturingID = "CN1234567890";

					gcConfiguration.Variable.MSS = new VariableConfigurationMSS();
					gcConfiguration.Variable.MSS.CarrierGasType = GasID.HP_Helium;
					gcConfiguration.Variable.MSS.MSSMode = MSSConfigEnum.Vacuum;

					method.MSS = new MSSMethod();
					method.MSS.Setpoints = new MSSMethodSetpoints();
					method.MSS.DeterminesReadiness = true;
					method.MSS.Setpoints.OperationMode = MSSOperationModeEnum.SIM;
					method.MSS.Setpoints.XferLineState = OnOffState.On;
					method.MSS.Setpoints.XferLineTemp = 90.0;
					method.MSS.Setpoints.ValveBoxState = OnOffState.On;
					method.MSS.Setpoints.ValveBoxTemp = 91.0;
					method.MSS.Setpoints.TubeState = OnOffState.Off;
					method.MSS.Setpoints.TubeTemp = MakeRampControl(35, 1.0, OnOffState.On, MakeRampSegment(40, 1.0, 5.0));
					method.MSS.Setpoints.SamplePurgeFlowState = OnOffState.On;
					method.MSS.Setpoints.SamplingFlow = 45.0;
					method.MSS.Setpoints.PurgeFlow = 43.0;
					method.MSS.Setpoints.CleaningFlow = 19.0;
					method.MSS.Setpoints.CleaningTime = 7.0;
					method.MSS.Setpoints.CleaningTemp = 79.0;
					method.MSS.Setpoints.ConditionFlow = 29.0;
					method.MSS.Setpoints.ConditionTime = 3.0;
					method.MSS.Setpoints.ConditionTemp = 100;
					method.MSS.Setpoints.CarrierFlowState = OnOffState.On;
					method.MSS.Setpoints.CarrierFlow = 28.0;
					method.MSS.Setpoints.SamplingTime = 15.0;
					method.MSS.Setpoints.PurgeTime = 2.0;
				}

				#endregion MSS

    			#region Finish Up

    			// The connection settings carry a fixed serial number and WSDL version string. The
    			// model name is chosen below.
    			var gcConnConfig = new GCConnectionConfiguration();
    			gcConnConfig.ConnectionSettings = new ConnectionSettings();
    			gcConnConfig.ConnectionSettings.SerialNumber = "Synth-001";
    			gcConnConfig.ConnectionSettings.WsdlVersion = "2020-12-31";

				// valves[3] chooses between two model families. Within that family, a GC5975
				// position in TAuxs[0] picks the variant that reworks columns and thermal zones.
				if (valves[3] != ValveType.None)
				{
					if (TAuxs[0] == PositionID.GC5975)
					{
						gcConnConfig.ConnectionSettings.ModelName = "Agilent 5975T";
						// These lines dereference objects created by MakeALS and would throw if
						// that call had not built BackInjector and Tray.
						gcConfiguration.Fixed.ALS.BackInjector.Present = false;
						gcConfiguration.Fixed.ALS.Tray.Present = false;

						// In this variant column 1 loses its inlet connection. Column 0 moves off
						// the oven onto Aux1, with a one-meter inlet segment on Aux4.
						gcConfiguration.Variable.Column[1].InletConnection = PneumaticConnectionEnum.Unknown;

						gcConfiguration.Variable.Column[0].HeaterID = ThermalZoneID.Aux1;
						gcConfiguration.Variable.Column[0].InSegment = new ColumnSegment();
						gcConfiguration.Variable.Column[0].InSegment.HeaterID = ThermalZoneID.Aux4;
						gcConfiguration.Variable.Column[0].InSegment.NominalDiameter = 0.32E-3;
						gcConfiguration.Variable.Column[0].InSegment.NominalLength = 1.0;

						method.GC.Column[0].LTM = new ColumnMethodLTM();
						method.GC.Column[0].LTM.Temperature = MakeRampControl(200, 5, OnOffState.On, null);

						// The oven's initial temperature and hold time are zeroed, which leaves
						// only the ramp segments built at the start.
						method.GC.Oven.Setpoints.Temperature.InitialHoldTime = 0;
						method.GC.Oven.Setpoints.Temperature.InitialValue = 0;

						// Zone 0 holds the GC5975 heater. Unconfigured zones never get a
						// Temperature, so zone 1 is set only when a heater was configured there.
						method.GC.AuxThermalZone[0].Temperature.Ramp = null;
						// Zone 0 always has a Temperature here, because TAuxs[0] being GC5975 (not
						// NONE) made the TAux loop create it. Setting Ramp to null leaves a flat
						// setpoint of 195.
						method.GC.AuxThermalZone[0].Temperature.InitialValue = 195;
						if (method.GC.AuxThermalZone[1].Temperature != null)
						{
							method.GC.AuxThermalZone[1].Temperature.Ramp = null;
							method.GC.AuxThermalZone[1].Temperature.InitialValue = 210;
						}
					}
					else
					{
						gcConnConfig.ConnectionSettings.ModelName = "Agilent 7820A";
					}
				}
				else
				{
					// With valves[3] None, valves[5] picks one of two model names, and only the
					// second can add a hydrogen sensor, when valves[8] is set.
					if (valves[5] == ValveType.None)
					{
						gcConnConfig.ConnectionSettings.ModelName = "Agilent 7890A";
                    }
                    else
                    {
						gcConnConfig.ConnectionSettings.ModelName = "Agilent 7890B";

						if (valves[8] != ValveType.None)
						{
							gcConfiguration.Fixed.HydrogenSensorPresent = gcConfiguration.Fixed.HydrogenSensorPresentSpecified = true;
						}
                    }
                }
				// The chosen model name is passed to Utility.SetSavedModelNumber, so this call has
				// to come after every branch that sets ModelName.
				Utility.SetSavedModelNumber(gcConnConfig.ConnectionSettings.ModelName);

				// The configuration is attached last, after the finishing block has made its
				// changes to it.
				gcConnConfig.GCConfiguration = gcConfiguration;

				var gcWSTemplate = new GCContextualMethod();
				gcWSTemplate.configuration = gcConnConfig;
				gcWSTemplate.method = method;
				// Four default signal sources are added, and only the first is marked as saved.
				gcWSTemplate.supplement.signal = new SignalSourceInfo[] { MethodSupplement.MakeDefaultSignal(),
					MethodSupplement.MakeDefaultSignal(), MethodSupplement.MakeDefaultSignal(), MethodSupplement.MakeDefaultSignal() };
				gcWSTemplate.supplement.signalIsSaved = new bool[] { true, false, false, false };

				// The returned template holds the live objects built above, so a caller that
				// changes them changes this template.
				return gcWSTemplate;
    			#endregion

			#endregion

			#endregion
		}
		#endregion
	}
}
