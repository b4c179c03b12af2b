/*
 * Routes driver items that arrive as text identifiers to the instrument's components, and builds
 * configuration and method objects filled with fixed default values. Both SetDriverItem overloads
 * split the identifier with ParseItemId and choose a component by the first segment. They pass the
 * whole split array down, and drop any item whose lookup throws. GetGCxGCItem and SetGCxGCItem
 * read and write the modulation valve held in m_GCxGCValve, and both do nothing useful when it is
 * null. The static helpers fill ramp, detector, sampler and inlet objects. MakeInlets keeps the
 * fixed configuration, variable configuration and method inlet arrays aligned by index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Agilent.Analytical.WS7890.Client;




namespace Agilent.Analytical.GC7890.GCModel {
  public partial class GasChromatograph : GCComponent, IDisposable {

    /// <summary>
    /// The first segment of the parsed id picks the target, and the full segment array plus the
    /// value go to that component unchanged. A null component, a missing segment or an unknown key
    /// raises one of the three caught exceptions. Such an item is silently dropped, and the caller
    /// gets no sign that it was not applied.
    /// </summary>
    public void SetDriverItem(string idItem, int itemValue) {
      //called from C7890D where type is an integer or boolean

      string[] id = ParseItemId(idItem);
      try {
        switch (id[0]) {
          case "test_oh":
            Console.Beep();
            // MessageBox.Show is modal, so this branch blocks the calling thread until the box is
            // dismissed.
            MessageBox.Show(
                string.Format("id: {0} = {1}", idItem, itemValue), "SetDriverItem");
            break;

          case "cft":
            // Unlike the string overload, this call also hands the instrument itself to CFT along
            // with the segments and value.
            CFT.SetDriverItem(id, itemValue, this);
            break;

            // All of the following[x] are in terms of the  settings[x - 1]

          case "valve":
            // The second segment is a one-based valve number, so an id whose number segment is 3
            // reaches m_valves[2].
            m_valves[Utility.TryParseDefault(id[1], 0) - 1].SetDriverItem(id, itemValue);
            break;

          default:
            break;
        }
      }
      catch (System.NullReferenceException) {
      }
      catch (IndexOutOfRangeException) {
      }
      catch (KeyNotFoundException) {
      }
    }

    public void SetDriverItem(string idItem, string itemValue) {
      //called from C7890D where type is an string

      string[] id = ParseItemId(idItem);
      // Same parsing and error handling as the integer overload, but routes oven and mss items too;
      // valve items are ignored here.
      try {
        switch (id[0]) {
          case "test_oh":
            Console.Beep();
            MessageBox.Show(
            string.Format("id: {0} = {1}", idItem, itemValue), "SetDriverItem");
            break;

          case "oven":
            // Oven and mss items are routed only here, so a numeric value for them reaches the
            // default branch of the integer overload and is ignored.
            m_oven.SetDriverItem(id, itemValue);
            break;

          case "cft":
            CFT.SetDriverItem(id, itemValue);
            break;

          case "mss":
            MSS.SetDriverItem(id, itemValue);
            break;

          default:
            break;
        }
      }
      catch (System.NullReferenceException) {
      }
      catch (IndexOutOfRangeException) {
      }
      catch (KeyNotFoundException) {
      }
      catch (FormatException) {
        // A ramp text that does not parse is a malformed item: ignored like the others.
      }
    }

    // Get value of GCxGC properties (Idle, Delay, Period, Sample). Value is in terms of the control.
    private double GetGCxGCItem(string idItem) {
      // A missing valve returns the same double.MinValue sentinel as an unknown key, so callers
      // cannot tell the two cases apart.
      if (m_GCxGCValve == null) {
        return double.MinValue;
      }
      switch (idItem) {
        case "idle":
          // Idle is encoded as ON giving 1 and anything else giving 0, which matches the decoding
          // in SetGCxGCItem.
          return (m_GCxGCValve.ValveIdleState == OnOffState.ON ? 1 : 0);
        case "delay":
          return m_GCxGCValve.DelayTime;
        case "period":
          return m_GCxGCValve.ModulationTime;
        case "sample":
          return m_GCxGCValve.SampleTime;
        default:
          return double.MinValue;
      }
    }

    // Set value for GCxGC properties (Idle,Delay, Period, Sample). Value is in terms of the control.
    private void SetGCxGCItem(string idItem, double value) {
      // With no valve, or with a key outside the four cases, the value is discarded without any
      // signal to the caller.
      if (m_GCxGCValve == null) {
        return;
      }
      switch (idItem) {
        case "idle":
          // Only exactly 0 gives OFF, so any other value turns idle ON, including negatives or
          // 0.5.
          m_GCxGCValve.ValveIdleState = (value == 0) ? OnOffState.OFF : OnOffState.ON;
          break;
        case "delay":
          m_GCxGCValve.DelayTime = value;
          break;
        case "period":
          m_GCxGCValve.ModulationTime = value;
          break;
        case "sample":
          m_GCxGCValve.SampleTime = value;
          break;
      }
    }

    /// <summary>
    /// Packs one ramp step into a new RampSpec, and the results are meant to be passed as the
    /// params array of MakeRampControl.
    /// </summary>
    public static RampSpec MakeRampSegment(
            double next, double rate, double holdTime) {

      return new RampSpec {
                      Next = next,
                      Rate = rate,
                      HoldTime = holdTime
                  };
    }
    /// <summary>
    /// The post-run value defaults to the initial value. For example, MakeRampControl(60, 0, ON,
    /// null) gives InitialValue 60, InitialHoldTime 0 and PostRunValue 60. A literal null passed
    /// for the params array binds as the array itself, so Ramp becomes null rather than empty, as
    /// in every inlet call in this file.
    /// </summary>
    public static RampControl MakeRampControl(
            double inlValue, double inlHoldTime,
            OnOffState state, params RampSpec[] ramps) {
      return MakeRampControl(inlValue, inlHoldTime, inlValue, state, ramps);
    }
    public static RampControl MakeRampControl(
            double inlValue, double inlHoldTime, double postValue,
            OnOffState state, params RampSpec[] ramps) {
      // A fresh RampControl is created on each call, so results from separate calls never share an
      // object.
      RampControl rc = new RampControl();
      SetRampControl(rc, inlValue, inlHoldTime, postValue, state, ramps);
      return rc;
    }
    /// <summary>
    /// This overload never writes PostRunValue, so reusing an existing RampControl through it keeps
    /// whatever post-run value it already held.
    /// </summary>
    public static void SetRampControl(
            RampControl rc,
            double inlValue, double inlHoldTime,
            OnOffState state, RampSpec[] ramps) {
      rc.InitialValue = inlValue;
      rc.InitialHoldTime = inlHoldTime;
      rc.State = state;
      rc.Ramp = ramps;
    }
    public static void SetRampControl(
            RampControl rc,
            double inlValue, double inlHoldTime, double postValue,
            OnOffState state, RampSpec[] ramps) {
      rc.InitialValue = inlValue;
      rc.InitialHoldTime = inlHoldTime;
      rc.PostRunValue = postValue;
      rc.State = state;
      rc.Ramp = ramps;
    }

    /// <summary>
    /// Both Signal and Heater are rebuilt as two-slot arrays on every call, replacing earlier
    /// contents. The second signal and heater slots are marked configured only when requested.
    /// </summary>
    public static void SetDetectorFixedConfig(
        GC_ConfigurationFixedDetector fixedConfig,
        DeviceTypeID typeId, bool has2Signals, bool hasEPC, int numHeaters) {

      fixedConfig.Signal = Utility.NewArray<PoP_DeviceInfo>(2);
      // ConfiguredForGC for the first signal is computed from the type as passed in, before the
      // combined type is rewritten below.
      fixedConfig.Signal[0].ConfiguredForGC = (typeId != DeviceTypeID.DT_NO_DETECTOR);
      if (typeId == DeviceTypeID.DT_TCD_COMBI) {
        // A combined TCD type is stored as DT_FID with two signals, so both slots receive the
        // rewritten type and the second slot is marked configured.
        typeId = DeviceTypeID.DT_FID; // DT_FID is first at this time.
        has2Signals = true;
      }
      fixedConfig.Signal[0].TypeID = typeId;
      if (has2Signals) {
        fixedConfig.Signal[1].ConfiguredForGC = (typeId != DeviceTypeID.DT_NO_DETECTOR);
        fixedConfig.Signal[1].TypeID = typeId;
      }
      fixedConfig.EPC = new PoP_DeviceInfo();
      // EPC TypeID is assigned only when hasEPC is true; otherwise it stays at whatever the new
      // PoP_DeviceInfo holds.
      fixedConfig.EPC.ConfiguredForGC = hasEPC;
      if (hasEPC) {
        fixedConfig.EPC.TypeID = typeId;
      }
      fixedConfig.Heater = Utility.NewArray<HeaterFixedInfo>(2);
      // A numHeaters of 0 or less marks no heater, 1 marks the first, and any count of 2 or more
      // marks both, because only two slots exist.
      if (numHeaters > 0) fixedConfig.Heater[0].ConfiguredForGC = true;
      if (numHeaters > 1) fixedConfig.Heater[1].ConfiguredForGC = true;
    }

    /// <summary>
    /// Writes to three places: config.Fixed.ALS for controller, injector and tray identity,
    /// config.Variable.ALS for syringe, barcode and chiller settings, and method.Sampler for run
    /// controls. bSpot switches the tray size, tray and tower models, turret size, barcode symbol,
    /// syringe carriage and the mixing and barcode-heating controls.
    /// </summary>
    public static void MakeALS(
            GC_Configuration config, Method method, bool bSpot) {
      ALSInfo alsInfo = new ALSInfo();
      alsInfo.Controller = new ALSControllerInfo();
      alsInfo.Controller.Model = "AlsControllerModel";
      alsInfo.Controller.FirmwareRev = "AlsControllerFWRev";
      alsInfo.Controller.ManufacturingID = "Man42";
      alsInfo.Controller.Present = true;

      alsInfo.FrontInjector = MakeAlsInjector(0, bSpot);
      alsInfo.BackInjector = MakeAlsInjector(1, bSpot);

      alsInfo.Tray = new ALSTrayInfo();
      // bSpot gives a 150-position tray, otherwise 100.
      alsInfo.Tray.Positions = (bSpot ? 150 : 100);
      alsInfo.Tray.FirmwareRev = "FWTray";
      alsInfo.Tray.ManufacturingID = "TrayManId";
      alsInfo.Tray.Model = (bSpot ? "G4514A" : "G2914A");
      alsInfo.Tray.Present = true;
      alsInfo.Tray.BCRPresent = true;
      config.Fixed.ALS = alsInfo;

      ALSVariableInfo alsVarInfo = new ALSVariableInfo();
      alsVarInfo.FrontInjector = new ALSInjectorVariableInfo();
      alsVarInfo.FrontInjector.SolventMode = 1; // Present Non Aqueous Solvent
      alsVarInfo.FrontInjector.SyringeVolume = 10.0;
      // Each value here that has a paired Specified flag gets that flag set to true alongside it.
      alsVarInfo.FrontInjector.SyringeVolumeSpecified = true;
      alsVarInfo.BackInjector = new ALSInjectorVariableInfo();
      alsVarInfo.BackInjector.SolventMode = 1; // Present Non Aqueous Solvent
      alsVarInfo.BackInjector.SyringeVolume = 10.0;
      alsVarInfo.BackInjector.SyringeVolumeSpecified = true;
      alsVarInfo.Tray = new ALSVariableInfoTray();
      alsVarInfo.Tray.BarcodeReader = new ALSBarcodeReaderInfo();
      // The barcode symbol is set only with bSpot, while the four enable switches below are set in
      // both modes.
      if (bSpot) {
        alsVarInfo.Tray.BarcodeReader.BCRSymbol = ALSBarcodeSymEnum.ALS_EAN13;
        alsVarInfo.Tray.BarcodeReader.BCRSymbolSpecified = true;
      }
      alsVarInfo.Tray.BarcodeReader.Enable2Of5 = OnOffState.ON;
      alsVarInfo.Tray.BarcodeReader.Enable3Of9 = OnOffState.ON;
      alsVarInfo.Tray.BarcodeReader.EnableChecksum = OnOffState.ON;
      alsVarInfo.Tray.BarcodeReader.EnableUPC = OnOffState.ON;
      alsVarInfo.Tray.TrayChiller = new AlsTrayChillerInfo();
      alsVarInfo.Tray.TrayChiller.TargetTemp = 10;
      alsVarInfo.Tray.TrayChiller.ErrorBand = 2;
      config.Variable.ALS = alsVarInfo;

      ALSControl alsMethodInfo = new ALSControl();
      alsMethodInfo.Tray = new ALSTrayControl();
      alsMethodInfo.Tray.TemperatureSpecified = true;
      alsMethodInfo.Tray.Temperature = 50.0;
      alsMethodInfo.Tray.UseBarcodeReader = true;
      alsMethodInfo.Tray.UseBarcodeReaderSpecified = true;
      if (bSpot) {
        // The barcode heating control is created but none of its values are set.
        alsMethodInfo.Tray.BCRHeating = new ALSSampleBCRHeatingControl();
        
        alsMethodInfo.Tray.Mixing = new ALSSampleMixingControl();
        // Mixing is created but disabled, with one cycle at speed 200, so its settings take no
        // effect while Enable stays false.
        alsMethodInfo.Tray.Mixing.EnableSpecified = true;
        alsMethodInfo.Tray.Mixing.Enable = false;
        alsMethodInfo.Tray.Mixing.CyclesSpecified = true;
        alsMethodInfo.Tray.Mixing.Cycles = 1;
        alsMethodInfo.Tray.Mixing.SpeedSpecified = true;
        alsMethodInfo.Tray.Mixing.Speed = 200;
        alsMethodInfo.Tray.Mixing.Time = 1;
      }
      // Each call builds a separate control object, so later changes to the front injector do not
      // alter the back one.
      alsMethodInfo.FrontInjector = MakeAlsInjectorControl();
      alsMethodInfo.BackInjector = MakeAlsInjectorControl();
      method.Sampler = alsMethodInfo;
    }

    /// <summary>
    /// Builds injector hardware info in which only Model, TurretMaxSamples and the syringe carriage
    /// depend on bSpot. For example, bSpot true gives a turret of 3 samples and carriage 0, while
    /// false gives 8 samples and leaves the carriage unspecified.
    /// </summary>
    public static ALSInjectorInfo MakeAlsInjector(
            int id, bool bSpot) {
      ALSInjectorInfo injInfo = new ALSInjectorInfo();
      injInfo.Present = true;
      injInfo.Mounted = true;
      injInfo.Aligned = true;
      injInfo.DoorClosed = true;
      injInfo.Model = (bSpot ? AlsComponent.SPOT_TOWER : AlsComponent.OTHER_TOWER);
      injInfo.ManufacturingID = "Man42";
      injInfo.FirmwareRev = "FW0.0";
      injInfo.NumberOfSampleStops = NumberOfStops.TWO;
      injInfo.TurretMaxSamples = (bSpot ? 3 : 8);
      injInfo.SyringeVolume = 10.0;
      injInfo.CompatibleWithTray = true;
      if (bSpot) {
        injInfo.SyringeCarriage = 0;
        injInfo.SyringeCarriageSpecified = true;
      }
      return injInfo;
    }

    /// <summary>
    /// Creates three sample draw entries, each drawing a volume of 4 at speed 1 with no depth
    /// offset or viscosity delay.
    /// </summary>
    public static ALSInjectorControl MakeAlsInjectorControl() {
      ALSInjectorControl injControl = new ALSInjectorControl();

      injControl.Fan = OnOffState.OFF;

      injControl.Sample = Utility.NewArray<DrawControl>(3);
      for (int i = 0; i < injControl.Sample.Length; ++i) {
        injControl.Sample[i].DepthOffset = 0;
        injControl.Sample[i].DrawSpeed = 1;
        injControl.Sample[i].ViscosityDelay = 0;
        injControl.Sample[i].Volume = 4;
      }
      injControl.SamplePumps = new PumpControl();
      // Speeds are divisors of the syringe volume: 60 gives 1000 uL/min with a 10 uL syringe.
      injControl.SampleWash = new SampleWashControl() { DrawSpeed = 60, DispenseSpeed = 60 };
      injControl.PreWashA = new WashControl() { DrawSpeed = 60, DispenseSpeed = 60 };
      // PreWashB, PostWashA and PostWashB stay as freshly constructed objects with no speeds set,
      // unlike PreWashA.
      injControl.PreWashB = new WashControl();
      injControl.PostWashA = new WashControl();
      injControl.PostWashB = new WashControl();
      injControl.Injection = new InjectionControl() { DispenseSpeed = 60 };
      injControl.Injection.LargeVolumeReps = 1;

      return injControl;
    }

    #region ID_Maker
    /// <summary>
    /// Builds one entry per requested inlet type in three parallel arrays, so index i of
    /// config.Fixed.Inlet, config.Variable.Inlet and method.GC.Inlet always describes the same
    /// inlet. An empty inletIds yields three empty arrays. The values set before the switch apply
    /// to every type unless a case overrides them: configured, not determining readiness, split
    /// ratio 1.0, and a pressure ramp held for 2.
    /// </summary>
    private static void MakeInlets(DeviceTypeID[] inletIds,
            GC_Configuration config, Method method) {
      int nInlets = inletIds.Length;
      config.Fixed.Inlet = Utility.NewArray<GC_ConfigurationFixedInlet>(nInlets);
      config.Variable.Inlet = Utility.NewArray<GC_InletInfo>(nInlets);
      method.GC.Inlet = Utility.NewArray<InletMethod>(nInlets);

      for (int i = 0; i < nInlets; ++i) {
        config.Fixed.Inlet[i].ConfiguredForGC = true;
        method.GC.Inlet[i].DeterminesReadiness = false;
        method.GC.Inlet[i].Setpoints = new InletMethodSetpoints();
        method.GC.Inlet[i].Setpoints.Operation = new InletMethodSetpointsOperation();
        method.GC.Inlet[i].Setpoints.Operation.SplitRatio = 1.0;
        // The purged, PTFE and DT_GC_CAP_EPC cases replace this ramp with one that has a hold time
        // of 0.
        method.GC.Inlet[i].Setpoints.Pressure = MakeRampControl(
            1.5e+06, 2, OnOffState.ON, null);
        // The stored TypeID is not always the requested one. For example, DT_SSInlet_Purged is
        // stored as DT_PTFE_Purged, and DT_GC_CAP_COC is stored as DT_GC_CAP.
        switch (inletIds[i]) {
          case DeviceTypeID.DT_SSInlet:
            config.Fixed.Inlet[i].TypeID = DeviceTypeID.DT_SSInlet;
            config.Variable.Inlet[i].Gas = GasID.Gs_Helium;
            method.GC.Inlet[i].Setpoints.SeptumPurgeState = OnOffState.OFF;
            method.GC.Inlet[i].Setpoints.GasSaver = MakeGasSaver(20.0);
            method.GC.Inlet[i].Setpoints.Temperature = MakeRampControl(
                60.0, 0, OnOffState.ON, null);
            method.GC.Inlet[i].Setpoints.COCTrackOven = true;
            break;
          case DeviceTypeID.DT_ColdSplitSplitlesInlet:
            config.Fixed.Inlet[i].TypeID = DeviceTypeID.DT_ColdSplitSplitlesInlet;
            config.Fixed.Inlet[i].CryoPresent = true;
            config.Variable.Inlet[i].Gas = GasID.Gs_Helium;
            config.Variable.Inlet[i].CryoType = CryoTypeID.CT_LiquidCO2;
            method.GC.Inlet[i].Setpoints.ControlMode = PneumaticControlMode.Constant_Flow;
            method.GC.Inlet[i].Setpoints.Cryo = MakeCryo(10.0);
            method.GC.Inlet[i].Setpoints.GasSaver = MakeGasSaver(20.0);
            method.GC.Inlet[i].Setpoints.Temperature = MakeRampControl(
                122, 5, OnOffState.ON, null);
            break;
          case DeviceTypeID.DT_PackedInlet:
            config.Fixed.Inlet[i].TypeID = DeviceTypeID.DT_PackedInlet;
            config.Variable.Inlet[i].Gas = GasID.Gs_Nitrogen;
            method.GC.Inlet[i].Setpoints.ControlMode = PneumaticControlMode.Constant_Flow;
            method.GC.Inlet[i].Setpoints.Temperature = MakeRampControl(
                122, 5, OnOffState.ON, null);
            break;
          case DeviceTypeID.DT_PackedInlet_EPC:
            config.Fixed.Inlet[i].TypeID = DeviceTypeID.DT_PackedInlet_EPC;
            config.Variable.Inlet[i].Gas = GasID.Gs_Nitrogen;
            method.GC.Inlet[i].Setpoints.ControlMode = PneumaticControlMode.Split;
            method.GC.Inlet[i].Setpoints.Temperature = MakeRampControl(
                122, 5, OnOffState.ON, null);
            break;
          // The setup dialog's cool on-column and multimode variants are synthesized as the
          // plain type of their family.
          case DeviceTypeID.COC_MidPoint:
          case DeviceTypeID.DT_ColdOnColumnInlet:
            config.Fixed.Inlet[i].TypeID = DeviceTypeID.DT_ColdOnColumnInlet;
            config.Fixed.Inlet[i].CryoPresent = true;
            config.Fixed.Inlet[i].Heater = new HeaterFixedInfo();
            config.Fixed.Inlet[i].Heater.ConfiguredForGC = true;
            config.Variable.Inlet[i].Gas = GasID.Gs_Hydrogen;
            // The cryo type depends on position: the inlet at index 0 gets liquid CO2, and any
            // later inlet gets the combo type.
            config.Variable.Inlet[i].CryoType = (i == 0 ? CryoTypeID.CT_LiquidCO2 : CryoTypeID.CT_Combo);
            method.GC.Inlet[i].Setpoints.Cryo = MakeCryo(10.0);
            method.GC.Inlet[i].Setpoints.GasSaver = MakeGasSaver(20.0);
            method.GC.Inlet[i].Setpoints.Temperature = MakeRampControl(
                130, 5, OnOffState.ON, null);
            break;
          case DeviceTypeID.MMI_AA:
          case DeviceTypeID.MMI_AA_Insert:
          case DeviceTypeID.Multimode_C:
          case DeviceTypeID.Multimode_D:
          case DeviceTypeID.Multimode_F:
          case DeviceTypeID.DT_ColdOnColumnInlet_EPC:
            config.Fixed.Inlet[i].TypeID = DeviceTypeID.DT_ColdOnColumnInlet_EPC;
            config.Fixed.Inlet[i].CryoPresent = true;
            config.Fixed.Inlet[i].Heater = new HeaterFixedInfo();
            config.Fixed.Inlet[i].Heater.ConfiguredForGC = true;
            config.Variable.Inlet[i].Gas = GasID.Gs_Hydrogen;
            config.Variable.Inlet[i].CryoType = (i == 0 ? CryoTypeID.CT_LiquidCO2 : CryoTypeID.CT_Combo);
            method.GC.Inlet[i].Setpoints.Cryo = MakeCryo(10.0);
            method.GC.Inlet[i].Setpoints.GasSaver = MakeGasSaver(20.0);
            // Split mode with ratio 15 and purge flow 20 replaces the ratio of 1.0 set before the
            // switch.
            method.GC.Inlet[i].Setpoints.Operation.Mode = InletMethodSetpointsOperationMode.SPLIT;
            method.GC.Inlet[i].Setpoints.Operation.SplitRatio = 15.0;
            method.GC.Inlet[i].Setpoints.Operation.PurgeFlow = 20.0;
            method.GC.Inlet[i].Setpoints.Temperature = MakeRampControl(
                122, 5, OnOffState.ON, null);
            break;
          case DeviceTypeID.DT_SSInlet_Purged:
          case DeviceTypeID.DT_PTFE_Purged:
            // Both purged ids end up stored as DT_PTFE_Purged, with septum purge on at flow 2.
            config.Fixed.Inlet[i].TypeID = DeviceTypeID.DT_PTFE_Purged;
            config.Variable.Inlet[i].Gas = GasID.Gs_Nitrogen;
            method.GC.Inlet[i].Setpoints.SeptumPurgeState = OnOffState.ON;
            method.GC.Inlet[i].Setpoints.SeptumPurgeFlow = 2.0;
            method.GC.Inlet[i].Setpoints.Pressure = MakeRampControl(
                1.5e+06, 0, OnOffState.ON, null);
            method.GC.Inlet[i].Setpoints.Temperature = MakeRampControl(
                60, 100, OnOffState.ON, null);
            method.GC.Inlet[i].Setpoints.GasSaver = MakeGasSaver(20.0);
            method.GC.Inlet[i].Setpoints.Operation.Mode = InletMethodSetpointsOperationMode.SPLIT;
            method.GC.Inlet[i].Setpoints.Operation.SplitRatio = 15.0;
            method.GC.Inlet[i].Setpoints.Operation.PurgeFlow = 20.0;
            break;
          case DeviceTypeID.DT_PTFE:
            config.Fixed.Inlet[i].TypeID = DeviceTypeID.DT_PTFE;
            config.Variable.Inlet[i].Gas = GasID.Gs_Nitrogen;
            method.GC.Inlet[i].Setpoints.SeptumPurgeState = OnOffState.ON;
            method.GC.Inlet[i].Setpoints.SeptumPurgeFlow = 2.0;
            method.GC.Inlet[i].Setpoints.Pressure = MakeRampControl(
                1.5e+06, 0, OnOffState.ON, null);
            method.GC.Inlet[i].Setpoints.Temperature = MakeRampControl(
                60, 100, OnOffState.ON, null);
            method.GC.Inlet[i].Setpoints.GasSaver = MakeGasSaver(20.0);
            method.GC.Inlet[i].Setpoints.Operation.Mode = InletMethodSetpointsOperationMode.SPLIT;
            method.GC.Inlet[i].Setpoints.Operation.SplitRatio = 15.0;
            method.GC.Inlet[i].Setpoints.Operation.PurgeFlow = 20.0;
            break;
          case DeviceTypeID.DT_GC_CAP_EPC:
            config.Fixed.Inlet[i].TypeID = DeviceTypeID.DT_GC_CAP_EPC;
            config.Variable.Inlet[i].Gas = GasID.Gs_Nitrogen;
            // Septum purge flow is set to 2 even though the purge state is OFF here.
            method.GC.Inlet[i].Setpoints.SeptumPurgeState = OnOffState.OFF;
            method.GC.Inlet[i].Setpoints.SeptumPurgeFlow = 2.0;
            method.GC.Inlet[i].Setpoints.Pressure = MakeRampControl(
                1.5e+06, 0, OnOffState.ON, null);
            method.GC.Inlet[i].Setpoints.Temperature = MakeRampControl(
                60, 100, OnOffState.ON, null);
            method.GC.Inlet[i].Setpoints.GasSaver = MakeGasSaver(20.0);
            method.GC.Inlet[i].Setpoints.Operation.Mode = InletMethodSetpointsOperationMode.SPLIT;
            method.GC.Inlet[i].Setpoints.Operation.SplitRatio = 15.0;
            method.GC.Inlet[i].Setpoints.Operation.PurgeFlow = 20.0;
            break;
          case DeviceTypeID.DT_GC_CAP:
            config.Fixed.Inlet[i].TypeID = DeviceTypeID.DT_GC_CAP;
            config.Variable.Inlet[i].Gas = GasID.Gs_Air;
            method.GC.Inlet[i].DeterminesReadiness = false;
            method.GC.Inlet[i].Setpoints.Operation.Mode = InletMethodSetpointsOperationMode.SPLIT;
            method.GC.Inlet[i].Setpoints.GasSaver = MakeGasSaver(20.0);
            method.GC.Inlet[i].Setpoints.Temperature = MakeRampControl(
                122, 5, OnOffState.ON, null);
            break;
          case DeviceTypeID.DT_GC_CAP_COC:
            // Stored as plain DT_GC_CAP; VENT mode instead of SPLIT is the only difference from
            // the DT_GC_CAP case.
            config.Fixed.Inlet[i].TypeID = DeviceTypeID.DT_GC_CAP;
            config.Variable.Inlet[i].Gas = GasID.Gs_Air;
            method.GC.Inlet[i].DeterminesReadiness = false;
            method.GC.Inlet[i].Setpoints.Operation.Mode = InletMethodSetpointsOperationMode.VENT;
            method.GC.Inlet[i].Setpoints.GasSaver = MakeGasSaver(20.0);
            method.GC.Inlet[i].Setpoints.Temperature = MakeRampControl(
                122, 5, OnOffState.ON, null);
            break;
          case DeviceTypeID.DT_None:
          case DeviceTypeID.DT_GC_SWL:
          case DeviceTypeID.DT_Split_Splitless:
          default:
            // Unsupported ids end up unconfigured with type DT_None. The method entry still keeps
            // the split ratio, setpoints and pressure ramp set before the switch.
            config.Fixed.Inlet[i].ConfiguredForGC = false;
            config.Fixed.Inlet[i].TypeID = DeviceTypeID.DT_None;
            break;
        }
      }
    }

    /// <summary>
    /// The gas saver is always created OFF with zero time, so only the flow varies, and every
    /// caller here passes 20.0.
    /// </summary>
    private static InletGasSaverControl MakeGasSaver(double flow) {
      return new InletGasSaverControl {
        State = OnOffState.OFF,
        Time = 0.0,
        Flow = flow
      };
    }

    /// <summary>
    /// Only the timeout is set, and every caller in this file passes 10.0.
    /// </summary>
    private static CryoControl MakeCryo(double timeout) {
      return new CryoControl {
        Timeout = timeout
      };
    }
    #endregion ID_Maker
  }

} // Agilent.Analytical.GC7890.GCModel
