// Stand-in for the instrument's web-service contract (Agilent.Analytical.WS7890.Client): plain data
// classes, written from their callers. Nothing talks to an instrument; these only carry data.
//
// Conventions of the contract:
// - Members are public properties and every class has a public parameterless constructor, so the
//   whole context (GCContextualMethod) round-trips through System.Xml.Serialization.XmlSerializer.
// - An optional value X is paired with a bool XSpecified (XmlSerializer's convention): X is written
//   only when XSpecified is true, and reading X back sets XSpecified.
// - Child objects and arrays start null; callers create them, and a null child means "absent"
//   (an optional device, an unset block). GCContextualMethod is the one exception (see there).
// - Raw units: temperature degrees C, flow mL/min, pressure microbar (gauge), time minutes.
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Agilent.Analytical.WS7890.Client
{
    /// <summary>Instrument configuration: the fixed (hardware) part and the variable (user-set) part.</summary>
    public class GC_Configuration
    {
        /// <summary>Hardware that is installed.</summary>
        public GC_ConfigurationFixed Fixed { get; set; }
        /// <summary>User configuration of the installed hardware.</summary>
        public VariableConfiguration Variable { get; set; }
    }

    /// <summary>An instrument method: GC setpoints, sampler, MSS and counter enables.</summary>
    public class Method
    {
        /// <summary>Enabled state of each early-maintenance counter.</summary>
        public CounterEnable[] Counter { get; set; }
        /// <summary>GC setpoints.</summary>
        public MethodGC GC { get; set; }
        /// <summary>Mini sample station setpoints; null without an MSS.</summary>
        public MSSMethod MSS { get; set; }
        /// <summary>Automatic liquid sampler setpoints; null without an ALS.</summary>
        public ALSControl Sampler { get; set; }
    }

    /// <summary>Configuration of one column.</summary>
    public class GC_ColumnInfo
    {
        /// <summary>Diameter found by calibration, m.</summary>
        public double CalculatedDiameter { get; set; }
        /// <summary>Length found by calibration, m.</summary>
        public double CalculatedLength { get; set; }
        /// <summary>When the column was calibrated.</summary>
        public System.DateTime CalibrationDateTime { get; set; }
        /// <summary>What the calibration adjusted.</summary>
        public CalibrationModeID CalibrationMode { get; set; }
        /// <summary>Maximum column temperature, degrees C.</summary>
        public double ColumnMaxTemp { get; set; }
        /// <summary>Minimum column temperature, degrees C.</summary>
        public int ColumnMinTemp { get; set; }
        /// <summary>True when ColumnMinTemp is given.</summary>
        [XmlIgnore]
        public bool ColumnMinTempSpecified { get; set; }
        /// <summary>Film thickness, m.</summary>
        public double FilmThickness { get; set; }
        /// <summary>Thermal zone that heats the column.</summary>
        public ThermalZoneID HeaterID { get; set; }
        /// <summary>What the column inlet is connected to.</summary>
        public PneumaticConnectionEnum InletConnection { get; set; }
        /// <summary>Optional segment before the main column.</summary>
        public ColumnSegment InSegment { get; set; }
        /// <summary>True when the column configuration is locked.</summary>
        public bool Locked { get; set; }
        /// <summary>True when Locked is given.</summary>
        [XmlIgnore]
        public bool LockedSpecified { get; set; }
        /// <summary>Maximum temperature set by the user over the column's own.</summary>
        public double MaxTempOverride { get; set; }
        /// <summary>True when MaxTempOverride is given.</summary>
        [XmlIgnore]
        public bool MaxTempOverrideSpecified { get; set; }
        /// <summary>Column description.</summary>
        public string Name { get; set; }
        /// <summary>Nominal diameter, m.</summary>
        public double NominalDiameter { get; set; }
        /// <summary>Nominal length, m.</summary>
        public double NominalLength { get; set; }
        /// <summary>What the column outlet is connected to.</summary>
        public PneumaticConnectionEnum OutletConnection { get; set; }
        /// <summary>Optional segment after the main column.</summary>
        public ColumnSegment OutSegment { get; set; }
        /// <summary>True when the column is installed.</summary>
        public bool Present { get; set; }
        /// <summary>Maximum programmed temperature, degrees C.</summary>
        public double ProgramMaxTemp { get; set; }
        /// <summary>True when ProgramMaxTemp is given.</summary>
        [XmlIgnore]
        public bool ProgramMaxTempSpecified { get; set; }
        /// <summary>Optional second segment.</summary>
        public ColumnSegment Segment2 { get; set; }
        /// <summary>Column serial number.</summary>
        public string SerialNumber { get; set; }
        /// <summary>Contents of the column's tag; null for an untagged column.</summary>
        public ColumnEEPROM Tag { get; set; }
        /// <summary>Column type text.</summary>
        public string Type { get; set; }
    }

    /// <summary>A ramped setpoint: initial value and hold, then ramp segments, and a post-run value.</summary>
    public class RampControl
    {
        /// <summary>Hold at the initial value, minutes.</summary>
        public double InitialHoldTime { get; set; }
        /// <summary>Value at the start of the run.</summary>
        public double InitialValue { get; set; }
        /// <summary>Value during post-run.</summary>
        public double PostRunValue { get; set; }
        /// <summary>Ramp segments in order; null for none.</summary>
        public RampSpec[] Ramp { get; set; }
        /// <summary>On/off state of the setpoint.</summary>
        public OnOffState State { get; set; }
    }

    /// <summary>User configuration of the installed hardware.</summary>
    public class VariableConfiguration
    {
        /// <summary>Sampler configuration; null without an ALS.</summary>
        public ALSVariableInfo ALS { get; set; }
        /// <summary>Aux pressure controller channels, one entry per module.</summary>
        public APCInfoType[] APC { get; set; }
        /// <summary>True when prep run starts automatically.</summary>
        public bool AutoPrepRunEnabled { get; set; }
        /// <summary>Thermal aux zones.</summary>
        public HeaterVariableInfo[] AuxHeater { get; set; }
        /// <summary>Columns.</summary>
        public GC_ColumnInfo[] Column { get; set; }
        /// <summary>Early-maintenance counters.</summary>
        public CounterInfo[] Counter { get; set; }
        /// <summary>Detectors.</summary>
        public VariableConfigurationDetector[] Detector { get; set; }
        /// <summary>Inlets.</summary>
        public GC_InletInfo[] Inlet { get; set; }
        /// <summary>Mini sample station; null without one.</summary>
        public VariableConfigurationMSS MSS { get; set; }
        /// <summary>Oven.</summary>
        public OvenInfo Oven { get; set; }
        /// <summary>Pressure control modules.</summary>
        public GC_PCMInfo[] PCM { get; set; }
        /// <summary>Units the instrument shows pressures in.</summary>
        public PressureUnitsEnum PressureUnits { get; set; }
        /// <summary>Triple-quad gas channel; null without one.</summary>
        public ChannelType QQQ { get; set; }
        /// <summary>Valves.</summary>
        public VariableConfigurationValve[] Valve { get; set; }
    }

    /// <summary>Hardware that is installed.</summary>
    public class GC_ConfigurationFixed
    {
        /// <summary>Sampler hardware; null without an ALS.</summary>
        public ALSInfo ALS { get; set; }
        /// <summary>Aux pressure controller modules.</summary>
        public PoP_DeviceInfo[] APC { get; set; }
        /// <summary>Thermal aux heaters.</summary>
        public HeaterFixedInfo[] AuxHeater { get; set; }
        /// <summary>True when a switching (Baxter) module is configured.</summary>
        public bool BaxterConfigured { get; set; }
        /// <summary>True when BaxterConfigured is given.</summary>
        [XmlIgnore]
        public bool BaxterConfiguredSpecified { get; set; }
        /// <summary>Cryo focus device; null without one.</summary>
        public GC_ConfigurationFixedCryoFocus CryoFocus { get; set; }
        /// <summary>Oven cryo type.</summary>
        public CryoTypeID CryoType { get; set; }
        /// <summary>Detectors.</summary>
        public GC_ConfigurationFixedDetector[] Detector { get; set; }
        /// <summary>Firmware revisions.</summary>
        public FirmwareRevisionInfo FWRevision { get; set; }
        /// <summary>GCxGC modulation valve; null without one.</summary>
        public PoP_DeviceInfo GCxGCValve { get; set; }
        /// <summary>True when a hydrogen sensor is installed.</summary>
        public bool HydrogenSensorPresent { get; set; }
        /// <summary>True when HydrogenSensorPresent is given.</summary>
        [XmlIgnore]
        public bool HydrogenSensorPresentSpecified { get; set; }
        /// <summary>Inlets.</summary>
        public GC_ConfigurationFixedInlet[] Inlet { get; set; }
        /// <summary>Mini sample station; null without one.</summary>
        public MSSInfo MSS { get; set; }
        /// <summary>Pressure control modules.</summary>
        public GC_ConfigurationFixedPCM[] PCM { get; set; }
        /// <summary>Triple-quad EPC; null without one.</summary>
        public PoP_DeviceInfo QQQ { get; set; }
        /// <summary>Valves.</summary>
        public GC_ConfigurationFixedValve[] Valve { get; set; }
        /// <summary>Valve box; null without one.</summary>
        public GC_ConfigurationFixedValveBox ValveBox { get; set; }
    }

    /// <summary>A signal source: module, subsystem, signal and a rate or channel number.</summary>
    public class SignalSourceInfo
    {
        /// <summary>Source module.</summary>
        public SignalSourceModuleID P0 { get; set; }
        /// <summary>Subsystem of the module.</summary>
        public SignalSourceSubSystemID P1 { get; set; }
        /// <summary>Signal of the subsystem.</summary>
        public SignalSourceSignalID P2 { get; set; }
        /// <summary>Data rate in Hz for variable-rate sources, otherwise a channel number.</summary>
        public uint P3 { get; set; }
    }

    /// <summary>
    /// A whole instrument context: connection and configuration, method, and method supplement.
    /// </summary>
    public class GCContextualMethod
    {
        /// <summary>
        /// Creates a context with an empty connection configuration and an empty supplement: the
        /// model sets configuration.GCConfiguration on import and callers fill supplement in place.
        /// The method is left null for callers to create.
        /// </summary>
        public GCContextualMethod()
        {
            configuration = new GCConnectionConfiguration();
            supplement = new MethodSupplement();
        }

        /// <summary>Connection settings and configuration.</summary>
        public GCConnectionConfiguration configuration { get; set; }
        /// <summary>The method.</summary>
        public Method method { get; set; }
        /// <summary>Signals and sampler settings that go with the method.</summary>
        public MethodSupplement supplement { get; set; }
    }

    /// <summary>Detector hardware: signal boards, EPC and heaters.</summary>
    public class GC_ConfigurationFixedDetector
    {
        /// <summary>Detector EPC.</summary>
        public PoP_DeviceInfo EPC { get; set; }
        /// <summary>Detector heaters.</summary>
        public HeaterFixedInfo[] Heater { get; set; }
        /// <summary>Signal boards; the first one's type is the detector type.</summary>
        public PoP_DeviceInfo[] Signal { get; set; }
    }

    /// <summary>User configuration of one detector.</summary>
    public class VariableConfigurationDetector
    {
        /// <summary>NPD bead auto-adjust.</summary>
        public bool AutoAdjust { get; set; }
        /// <summary>True when AutoAdjust is given.</summary>
        [XmlIgnore]
        public bool AutoAdjustSpecified { get; set; }
        /// <summary>NPD bead voltage.</summary>
        public int BeadVoltage { get; set; }
        /// <summary>NPD bead is a Blos bead.</summary>
        public bool BlosBead { get; set; }
        /// <summary>True when BlosBead is given.</summary>
        [XmlIgnore]
        public bool BlosBeadSpecified { get; set; }
        /// <summary>NPD dry bead.</summary>
        public bool DryBead { get; set; }
        /// <summary>True when DryBead is given.</summary>
        [XmlIgnore]
        public bool DryBeadSpecified { get; set; }
        /// <summary>Fuel gas.</summary>
        public GasID FuelGas { get; set; }
        /// <summary>Flame lit offset.</summary>
        public double LitOffset { get; set; }
        /// <summary>Makeup gas.</summary>
        public GasID MakeupGas { get; set; }
        /// <summary>Maximum NPD bead voltage.</summary>
        public int MaxBeadVoltage { get; set; }
        /// <summary>True when MaxBeadVoltage is given.</summary>
        [XmlIgnore]
        public bool MaxBeadVoltageSpecified { get; set; }
        /// <summary>Utility gas.</summary>
        public GasID UtilityGas { get; set; }
    }

    /// <summary>User configuration of one inlet.</summary>
    public class GC_InletInfo
    {
        /// <summary>Cryo coolant.</summary>
        public CryoTypeID CryoType { get; set; }
        /// <summary>Carrier gas.</summary>
        public GasID Gas { get; set; }
    }

    /// <summary>Limits of one inlet kind: total flow range per carrier gas group.</summary>
    public class InletMetadataType
    {
        /// <summary>Total flow range with argon or nitrogen (and other gases), mL/min.</summary>
        public InletMetadataTypeTotalFlowArN2 TotalFlowArN2 { get; set; }
        /// <summary>Total flow range with helium or hydrogen, mL/min.</summary>
        public InletMetadataTypeTotalFlowHeH2 TotalFlowHeH2 { get; set; }
    }

    /// <summary>Inlet hardware.</summary>
    public class GC_ConfigurationFixedInlet : PoP_DeviceInfo
    {
        /// <summary>True when the inlet has cryo cooling.</summary>
        public bool CryoPresent { get; set; }
        /// <summary>Inlet heater.</summary>
        public HeaterFixedInfo Heater { get; set; }
    }

    /// <summary>One ramp segment: rate to the next value, then hold.</summary>
    public class RampSpec
    {
        /// <summary>Hold at Next, minutes.</summary>
        public double HoldTime { get; set; }
        /// <summary>Value the segment ramps to.</summary>
        public double Next { get; set; }
        /// <summary>Rate per minute; 0 ends the ramp.</summary>
        public double Rate { get; set; }
    }

    /// <summary>One extra column segment.</summary>
    public class ColumnSegment
    {
        /// <summary>Film thickness, m.</summary>
        public double FilmThickness { get; set; }
        /// <summary>Thermal zone that heats the segment.</summary>
        public ThermalZoneID HeaterID { get; set; }
        /// <summary>Nominal diameter, m.</summary>
        public double NominalDiameter { get; set; }
        /// <summary>Nominal length, m.</summary>
        public double NominalLength { get; set; }
    }

    /// <summary>Sampler hardware: controller, towers and tray.</summary>
    public class ALSInfo
    {
        /// <summary>Back tower; null when absent.</summary>
        public ALSInjectorInfo BackInjector { get; set; }
        /// <summary>Controller.</summary>
        public ALSControllerInfo Controller { get; set; }
        /// <summary>Front tower; null when absent.</summary>
        public ALSInjectorInfo FrontInjector { get; set; }
        /// <summary>Tray; null when absent.</summary>
        public ALSTrayInfo Tray { get; set; }
    }

    /// <summary>A plug-on device: its type and whether the GC is configured for it.</summary>
    [XmlInclude(typeof(GC_ConfigurationFixedInlet))]
    public class PoP_DeviceInfo
    {
        /// <summary>True when the GC is configured for the device.</summary>
        public bool ConfiguredForGC { get; set; }
        /// <summary>Device type.</summary>
        public DeviceTypeID TypeID { get; set; }
    }

    /// <summary>User configuration of one valve.</summary>
    public class VariableConfigurationValve
    {
        /// <summary>Multiposition valve BCD input is inverted.</summary>
        public bool BCDInverted { get; set; }
        /// <summary>Sample loop volume.</summary>
        public double LoopVolume { get; set; }
        /// <summary>Valve name.</summary>
        public string Name { get; set; }
        /// <summary>Multiposition valve step time.</summary>
        public double StepTime { get; set; }
        /// <summary>Valve type.</summary>
        public ValveType Type { get; set; }
    }

    /// <summary>Instrument status with actual values.</summary>
    public class StatusEx
    {
        /// <summary>Actual values.</summary>
        public StatusExstatus status { get; set; }
    }

    /// <summary>A component's description for the data system: name, type and parts.</summary>
    public class IPBModelConfigurationComponentConfiguration
    {
        /// <summary>Component name.</summary>
        public string name { get; set; }
        /// <summary>Parts (consumables) of the component.</summary>
        public IPBModelConfigurationComponentConfigurationPart[] Parts { get; set; }
        /// <summary>Component type.</summary>
        public string Type { get; set; }
    }

    /// <summary>Method of one column.</summary>
    public class ColumnMethod : ReadinessControl
    {
        /// <summary>LTM column temperature; null for an oven column.</summary>
        public ColumnMethodLTM LTM { get; set; }
        /// <summary>Flow or pressure setpoints.</summary>
        public ColumnMethodSetpoints Setpoints { get; set; }
    }

    /// <summary>A named gas channel.</summary>
    public class ChannelType
    {
        /// <summary>Gas.</summary>
        public GasID Gas { get; set; }
        /// <summary>Channel name.</summary>
        public string Name { get; set; }
    }

    /// <summary>One signal time event.</summary>
    public class SignalTimeTableRow
    {
        /// <summary>The event.</summary>
        public SignalEvents Event { get; set; }
        /// <summary>When, in samples at the signal's data rate.</summary>
        public int Time { get; set; }
    }

    /// <summary>Triple-quad collision cell gas method.</summary>
    public class QQQMethod
    {
        /// <summary>True when the device takes part in readiness.</summary>
        public bool DeterminesReadiness { get; set; }
        /// <summary>Helium flow, mL/min.</summary>
        public double FlowHe { get; set; }
        /// <summary>Nitrogen or argon flow, mL/min.</summary>
        public double FlowN2Ar { get; set; }
        /// <summary>Helium on/off.</summary>
        public OnOffState StateHe { get; set; }
        /// <summary>Nitrogen or argon on/off.</summary>
        public OnOffState StateN2Ar { get; set; }
    }

    /// <summary>User configuration of one thermal aux zone.</summary>
    public class HeaterVariableInfo
    {
        /// <summary>Cryo coolant.</summary>
        public CryoTypeID CryoType { get; set; }
        /// <summary>True when CryoType is given.</summary>
        [XmlIgnore]
        public bool CryoTypeSpecified { get; set; }
        /// <summary>Maximum rate, degrees C/min.</summary>
        public double MaxRate { get; set; }
        /// <summary>True when MaxRate is given.</summary>
        [XmlIgnore]
        public bool MaxRateSpecified { get; set; }
        /// <summary>Maximum temperature, degrees C.</summary>
        public double MaxTemp { get; set; }
        /// <summary>True when MaxTemp is given.</summary>
        [XmlIgnore]
        public bool MaxTempSpecified { get; set; }
        /// <summary>Zone name.</summary>
        public string Name { get; set; }
        /// <summary>What the zone heats.</summary>
        public PositionID Type { get; set; }
    }

    /// <summary>One heater's hardware.</summary>
    public class HeaterFixedInfo
    {
        /// <summary>True when the GC is configured for the heater.</summary>
        public bool ConfiguredForGC { get; set; }
        /// <summary>Cryo valve number.</summary>
        public int CryoValve { get; set; }
        /// <summary>True when CryoValve is given.</summary>
        [XmlIgnore]
        public bool CryoValveSpecified { get; set; }
        /// <summary>Heater connector number.</summary>
        public int Position { get; set; }
        /// <summary>Heater power.</summary>
        public double Power { get; set; }
    }

    /// <summary>One valve's hardware.</summary>
    public class GC_ConfigurationFixedValve
    {
        /// <summary>True when the GC is configured for the valve.</summary>
        public bool ConfiguredForGC { get; set; }
    }

    /// <summary>Method of one thermal aux zone.</summary>
    public class AuxThermalZoneMethod
    {
        /// <summary>Cryo setpoints; null without cryo.</summary>
        public CryoControl CryoSetpoints { get; set; }
        /// <summary>True when the zone takes part in readiness.</summary>
        public bool DeterminesReadiness { get; set; }
        /// <summary>Temperature program, degrees C; null for an unconfigured zone.</summary>
        public RampControl Temperature { get; set; }
    }

    /// <summary>Method of one aux pressure channel.</summary>
    public class AuxPressureMethod
    {
        /// <summary>True when the channel takes part in readiness.</summary>
        public bool DeterminesReadiness { get; set; }
        /// <summary>Pressure program, microbar.</summary>
        public RampControl Pressure { get; set; }
    }

    /// <summary>Channels of one aux pressure controller module.</summary>
    public class APCInfoType
    {
        /// <summary>The module's channels.</summary>
        public ChannelType[] Channel { get; set; }
    }

    /// <summary>Sampler tray method.</summary>
    public class ALSTrayControl
    {
        /// <summary>Barcode reader heating; null when not set.</summary>
        public ALSSampleBCRHeatingControl BCRHeating { get; set; }
        /// <summary>Barcode reader mixing; null when not set.</summary>
        public ALSSampleMixingControl Mixing { get; set; }
        /// <summary>Tray temperature, degrees C.</summary>
        public double Temperature { get; set; }
        /// <summary>True when Temperature is given.</summary>
        [XmlIgnore]
        public bool TemperatureSpecified { get; set; }
        /// <summary>Read sample barcodes.</summary>
        public bool UseBarcodeReader { get; set; }
        /// <summary>True when UseBarcodeReader is given.</summary>
        [XmlIgnore]
        public bool UseBarcodeReaderSpecified { get; set; }
    }

    /// <summary>One sampler tower's hardware.</summary>
    public class ALSInjectorInfo
    {
        /// <summary>Tower is aligned.</summary>
        public bool Aligned { get; set; }
        /// <summary>Tower works with the installed tray.</summary>
        public bool CompatibleWithTray { get; set; }
        /// <summary>Tower door is closed.</summary>
        public bool DoorClosed { get; set; }
        /// <summary>Firmware revision.</summary>
        public string FirmwareRev { get; set; }
        /// <summary>Manufacturing id.</summary>
        public string ManufacturingID { get; set; }
        /// <summary>Model number.</summary>
        public string Model { get; set; }
        /// <summary>Tower is mounted on an inlet.</summary>
        public bool Mounted { get; set; }
        /// <summary>Number of sample depth stops.</summary>
        public NumberOfStops NumberOfSampleStops { get; set; }
        /// <summary>Tower is present.</summary>
        public bool Present { get; set; }
        /// <summary>Syringe carriage kind.</summary>
        public int SyringeCarriage { get; set; }
        /// <summary>True when SyringeCarriage is given.</summary>
        [XmlIgnore]
        public bool SyringeCarriageSpecified { get; set; }
        /// <summary>Syringe volume, uL.</summary>
        public double SyringeVolume { get; set; }
        /// <summary>Sample positions on the turret.</summary>
        public int TurretMaxSamples { get; set; }
    }

    /// <summary>Method of one sampler tower.</summary>
    public class ALSInjectorControl
    {
        /// <summary>Tower fan.</summary>
        public OnOffState Fan { get; set; }
        /// <summary>Injection settings.</summary>
        public InjectionControl Injection { get; set; }
        /// <summary>Injection mode.</summary>
        public ALSInjModeEnum injmode { get; set; }
        /// <summary>Solvent A washes after injection.</summary>
        public WashControl PostWashA { get; set; }
        /// <summary>Solvent B washes after injection.</summary>
        public WashControl PostWashB { get; set; }
        /// <summary>Solvent A washes before injection.</summary>
        public WashControl PreWashA { get; set; }
        /// <summary>Solvent B washes before injection.</summary>
        public WashControl PreWashB { get; set; }
        /// <summary>Sample draws; the first is the injection.</summary>
        public DrawControl[] Sample { get; set; }
        /// <summary>Sample pumps.</summary>
        public PumpControl SamplePumps { get; set; }
        /// <summary>Sample washes.</summary>
        public SampleWashControl SampleWash { get; set; }
    }

    /// <summary>User configuration of the mini sample station.</summary>
    public class VariableConfigurationMSS
    {
        /// <summary>Carrier gas.</summary>
        public GasID CarrierGasType { get; set; }
        /// <summary>Station mode.</summary>
        public MSSConfigEnum MSSMode { get; set; }
        /// <summary>True when MSSMode is given.</summary>
        [XmlIgnore]
        public bool MSSModeSpecified { get; set; }
    }

    /// <summary>Method of one valve.</summary>
    public class ValveMethod
    {
        /// <summary>Gas sampling valve times; null for other valves.</summary>
        public GasSamplingValveControl GasSamplingValve { get; set; }
        /// <summary>Initial state.</summary>
        public OnOffState InitialState { get; set; }
        /// <summary>Multiposition valve position; null for other valves.</summary>
        public MultipositionValveControl MultipositionValve { get; set; }
    }

    /// <summary>Signal zeroing: whether to zero and at which samples.</summary>
    public class SubscribeToDataRequestZeroInfo
    {
        /// <summary>True to zero the signal.</summary>
        public bool Zero { get; set; }
        /// <summary>Samples (at the signal's rate) to zero at.</summary>
        public int[] ZeroAt { get; set; }
    }

    /// <summary>One run-time event.</summary>
    public class RuntimeEvent
    {
        /// <summary>Module message for module events.</summary>
        public string ModuleMsg { get; set; }
        /// <summary>Device position the event acts on.</summary>
        public int Position { get; set; }
        /// <summary>Run time, minutes.</summary>
        public double RunTime { get; set; }
        /// <summary>Event kind.</summary>
        public EventType Type { get; set; }
        /// <summary>Setpoint.</summary>
        public double Value { get; set; }
    }

    /// <summary>Method of one pressure control module.</summary>
    public class PCMModuleControl
    {
        /// <summary>Channel A.</summary>
        public PCMModuleControlChannelA ChannelA { get; set; }
        /// <summary>Channel B.</summary>
        public PCMModuleControlChannelB ChannelB { get; set; }
    }

    /// <summary>Oven method.</summary>
    public class OvenMethod
    {
        /// <summary>True when the oven takes part in readiness.</summary>
        public bool DeterminesReadiness { get; set; }
        /// <summary>Oven setpoints.</summary>
        public OvenMethodSetpoints Setpoints { get; set; }
    }

    /// <summary>Signals and sampler settings that go with a method.</summary>
    public class MethodSupplement
    {
        /// <summary>What a sequence does on a sampler error.</summary>
        public SequenceAction AlsErrorAction { get; set; }
        /// <summary>First-sample preferences.</summary>
        public int firstSamplePreferences { get; set; }
        /// <summary>Overlapped injection delay, minutes; 0 or less means before the run ends.</summary>
        public double overlappedInjectionDelay { get; set; }
        /// <summary>Overlapped injection mode.</summary>
        public MethodSupplement.OverlappedInjectionMode overlappedInjectionMode { get; set; }
        /// <summary>Signal sources; a null or NoSignal slot is unused.</summary>
        public SignalSourceInfo[] signal { get; set; }
        /// <summary>Whether each signal is saved.</summary>
        public bool[] signalIsSaved { get; set; }
        /// <summary>Time events per signal.</summary>
        public MethodSupplementsignalTimeEvents[] signalTimeEvents { get; set; }
        /// <summary>Zeroing per signal.</summary>
        public SubscribeToDataRequestZeroInfo[] signalZero { get; set; }

        /// <summary>
        /// A signal slot with nothing chosen: no source, at the default data rate of 50 Hz.
        /// </summary>
        public static SignalSourceInfo MakeDefaultSignal()
        {
            return new SignalSourceInfo
            {
                P0 = SignalSourceModuleID.NoSignal,
                P1 = SignalSourceSubSystemID.None,
                P2 = SignalSourceSignalID.None,
                P3 = 50,
            };
        }

        public enum OverlappedInjectionMode
        {
            /// <summary>No overlapped injection (the default).</summary>
            Disabled = 0,
            /// <summary>Overlapped injection starts immediately.</summary>
            Immediate = 1,
        }
    }

    /// <summary>GC part of a method.</summary>
    public class MethodGC
    {
        /// <summary>Aux pressure channels, three per module.</summary>
        public AuxPressureMethod[] AuxPressure { get; set; }
        /// <summary>Thermal aux zones.</summary>
        public AuxThermalZoneMethod[] AuxThermalZone { get; set; }
        /// <summary>Columns.</summary>
        public ColumnMethod[] Column { get; set; }
        /// <summary>Cryo focus; null without one.</summary>
        public CryoFocusMethod CryoFocus { get; set; }
        /// <summary>Detectors.</summary>
        public DetectorMethod[] Detector { get; set; }
        /// <summary>GCxGC modulation valve; null without one.</summary>
        public GCxGCValveMethod GCxGCValve { get; set; }
        /// <summary>Inlets.</summary>
        public InletMethod[] Inlet { get; set; }
        /// <summary>Oven.</summary>
        public OvenMethod Oven { get; set; }
        /// <summary>Pressure control modules.</summary>
        public PCMModuleControl[] PCM { get; set; }
        /// <summary>Run-time events kept in the method.</summary>
        public RuntimeEvent[] PersistentRuntimeEvents { get; set; }
        /// <summary>Post-run time, minutes.</summary>
        public double PostRunHoldTime { get; set; }
        /// <summary>Triple-quad gases; null without one.</summary>
        public QQQMethod QQQ { get; set; }
        /// <summary>Valves.</summary>
        public ValveMethod[] Valve { get; set; }
        /// <summary>Valve box; null without one.</summary>
        public ValveBoxMethod ValveBox { get; set; }
        /// <summary>Run-time events beyond the persistent ones.</summary>
        public RuntimeEvent[] VolatileRuntimeEvents { get; set; }
    }

    /// <summary>Mini sample station method.</summary>
    public class MSSMethod
    {
        /// <summary>True when the station takes part in readiness.</summary>
        public bool DeterminesReadiness { get; set; }
        /// <summary>Station setpoints.</summary>
        public MSSMethodSetpoints Setpoints { get; set; }
    }

    /// <summary>Mini sample station hardware.</summary>
    public class MSSInfo
    {
        /// <summary>Firmware revision.</summary>
        public string FirmwareRev { get; set; }
        /// <summary>Manufacturing id.</summary>
        public string ManufacturingID { get; set; }
        /// <summary>Model number.</summary>
        public string Model { get; set; }
    }

    /// <summary>Method of one inlet.</summary>
    public class InletMethod : ReadinessControl
    {
        /// <summary>Inlet setpoints.</summary>
        public InletMethodSetpoints Setpoints { get; set; }
    }

    /// <summary>User configuration of one pressure control module.</summary>
    public class GC_PCMInfo
    {
        /// <summary>Channel A.</summary>
        public ChannelType ChannelA { get; set; }
        /// <summary>Channel B.</summary>
        public GC_PCMInfoChannelB ChannelB { get; set; }
    }

    /// <summary>Pressure control module hardware.</summary>
    public class GC_ConfigurationFixedPCM
    {
        /// <summary>Module EPC.</summary>
        public PoP_DeviceInfo EPC { get; set; }
        /// <summary>Module heater.</summary>
        public HeaterFixedInfo Heater { get; set; }
    }

    /// <summary>Method of one detector.</summary>
    public class DetectorMethod : ReadinessControl
    {
        /// <summary>Detector setpoints.</summary>
        public DetectorMethodSetpoints Setpoints { get; set; }
    }

    /// <summary>User configuration of the sampler.</summary>
    public class ALSVariableInfo
    {
        /// <summary>Back tower.</summary>
        public ALSInjectorVariableInfo BackInjector { get; set; }
        /// <summary>Front tower.</summary>
        public ALSInjectorVariableInfo FrontInjector { get; set; }
        /// <summary>Tray.</summary>
        public ALSVariableInfoTray Tray { get; set; }
    }

    /// <summary>User configuration of one sampler tower.</summary>
    public class ALSInjectorVariableInfo
    {
        /// <summary>Solvent mode.</summary>
        public int SolventMode { get; set; }
        /// <summary>Syringe volume, uL.</summary>
        public double SyringeVolume { get; set; }
        /// <summary>True when SyringeVolume is given.</summary>
        [XmlIgnore]
        public bool SyringeVolumeSpecified { get; set; }
    }

    /// <summary>Sampler method.</summary>
    public class ALSControl
    {
        /// <summary>Back tower.</summary>
        public ALSInjectorControl BackInjector { get; set; }
        /// <summary>Front tower.</summary>
        public ALSInjectorControl FrontInjector { get; set; }
        /// <summary>Tray.</summary>
        public ALSTrayControl Tray { get; set; }
    }

    /// <summary>Valve box method.</summary>
    public class ValveBoxMethod
    {
        /// <summary>True when the valve box takes part in readiness.</summary>
        public bool DeterminesReadiness { get; set; }
        /// <summary>True when DeterminesReadiness is given.</summary>
        [XmlIgnore]
        public bool DeterminesReadinessSpecified { get; set; }
        /// <summary>Heater on/off.</summary>
        public OnOffState HeaterState { get; set; }
        /// <summary>Temperature, degrees C.</summary>
        public double Temperature { get; set; }
        /// <summary>True when Temperature is given.</summary>
        [XmlIgnore]
        public bool TemperatureSpecified { get; set; }
    }

    /// <summary>Oven configuration.</summary>
    public class OvenInfo
    {
        /// <summary>Maximum temperature, degrees C.</summary>
        public double MaximumTemperature { get; set; }
        /// <summary>Slow oven fan.</summary>
        public bool SlowFan { get; set; }
        /// <summary>Oven kind.</summary>
        public OvenType Type { get; set; }
        /// <summary>Line voltage.</summary>
        public ACVoltageID Voltage { get; set; }
    }

    /// <summary>Multiposition valve setpoint.</summary>
    public class MultipositionValveControl
    {
        /// <summary>Position, from 1.</summary>
        public uint Position { get; set; }
    }

    /// <summary>A method held in the connection configuration (sleep, wake, conditioning, MS vent).</summary>
    public class MethodPlusType
    {
        /// <summary>The method.</summary>
        public Method Method { get; set; }
    }

    /// <summary>Limits of the mini sample station.</summary>
    public class MetadataMSS
    {
    }

    /// <summary>One instrument schedule entry.</summary>
    public class InstrumentScheduleEntryType
    {
        /// <summary>Sleep or wake.</summary>
        public InstrumentScheduleOperationType Action { get; set; }
        /// <summary>Run the conditioning method on waking.</summary>
        public bool RunConditioningMethod { get; set; }
        /// <summary>Minutes into the week.</summary>
        public int Time { get; set; }
        /// <summary>Wake to the active method.</summary>
        public bool WakeToActive { get; set; }
    }

    /// <summary>Inlet gas saver.</summary>
    public class InletGasSaverControl
    {
        /// <summary>Saver flow, mL/min.</summary>
        public double Flow { get; set; }
        /// <summary>On/off.</summary>
        public OnOffState State { get; set; }
        /// <summary>Start time, minutes.</summary>
        public double Time { get; set; }
    }

    /// <summary>Gas sampling valve times.</summary>
    public class GasSamplingValveControl
    {
        /// <summary>Inject time, minutes.</summary>
        public double InjectTime { get; set; }
        /// <summary>Load time, minutes.</summary>
        public double LoadTime { get; set; }
    }

    /// <summary>GCxGC modulation valve method.</summary>
    public class GCxGCValveMethod
    {
        /// <summary>Delay time.</summary>
        public double DelayTime { get; set; }
        /// <summary>Modulation period.</summary>
        public double ModulationTime { get; set; }
        /// <summary>Sample time.</summary>
        public double SampleTime { get; set; }
        /// <summary>Valve state when idle.</summary>
        public OnOffState ValveIdleState { get; set; }
    }

    /// <summary>Limits of one detector kind.</summary>
    public class DetectorMetadataType
    {
        /// <summary>Makeup flow range, mL/min.</summary>
        public DetectorMetadataTypeMakeupFlow MakeupFlow { get; set; }
    }

    /// <summary>Cryo setpoints.</summary>
    public class CryoControl
    {
        /// <summary>Cryo fault detection.</summary>
        public OnOffState FaultDetection { get; set; }
        /// <summary>Cryo timeout, minutes.</summary>
        public double Timeout { get; set; }
        /// <summary>Cryo timeout detection.</summary>
        public OnOffState TimeoutDetection { get; set; }
        /// <summary>Use cryo.</summary>
        public OnOffState UseCryo { get; set; }
        /// <summary>Temperature below which cryo is used, degrees C.</summary>
        public double UseTemp { get; set; }
    }

    /// <summary>User configuration of the sampler tray.</summary>
    public class ALSVariableInfoTray
    {
        /// <summary>Barcode reader.</summary>
        public ALSBarcodeReaderInfo BarcodeReader { get; set; }
        /// <summary>Peltier cooler.</summary>
        public ALSVariableInfoTrayPeltierCooler PeltierCooler { get; set; }
        /// <summary>Rack heater offset, degrees C.</summary>
        public double RackHeaterOffsetTemp { get; set; }
        /// <summary>True when RackHeaterOffsetTemp is given.</summary>
        [XmlIgnore]
        public bool RackHeaterOffsetTempSpecified { get; set; }
        /// <summary>Tray chiller.</summary>
        public AlsTrayChillerInfo TrayChiller { get; set; }
    }

    /// <summary>One early-maintenance counter.</summary>
    public class CounterInfo
    {
        /// <summary>Counter id (four packed characters).</summary>
        public uint ID { get; set; }
        /// <summary>Thresholds and their actions.</summary>
        public CounterThresholdInfo[] Threshold { get; set; }
        /// <summary>What the counter counts.</summary>
        public CounterTypeID Type { get; set; }
    }

    /// <summary>Enabled state of one counter in a method.</summary>
    public class CounterEnable
    {
        /// <summary>True when enabled.</summary>
        public bool Enabled { get; set; }
        /// <summary>Counter id.</summary>
        public uint ID { get; set; }
    }

    /// <summary>One counter threshold.</summary>
    public class CounterThresholdInfo
    {
        /// <summary>Action when reached.</summary>
        public CounterActionID Action { get; set; }
        /// <summary>Threshold count.</summary>
        public uint Value { get; set; }
    }

    /// <summary>Column flow or pressure setpoints.</summary>
    public class ColumnMethodSetpoints
    {
        /// <summary>Flow (mL/min) or pressure (microbar) program, by Mode.</summary>
        public RampControl Flow { get; set; }
        /// <summary>Control mode.</summary>
        public ColumnFlowModeEnum Mode { get; set; }
    }

    /// <summary>Base of the method parts that take part in readiness.</summary>
    [XmlInclude(typeof(ColumnMethod))]
    [XmlInclude(typeof(DetectorMethod))]
    [XmlInclude(typeof(InletMethod))]
    public class ReadinessControl
    {
        /// <summary>True when the part takes part in readiness.</summary>
        public bool DeterminesReadiness { get; set; }
    }

    /// <summary>Firmware revisions.</summary>
    public class FirmwareRevisionInfo
    {
        /// <summary>Boot loader.</summary>
        public string BootLoader { get; set; }
        /// <summary>Font.</summary>
        public string Font { get; set; }
        /// <summary>FPGA.</summary>
        public string FPGA { get; set; }
        /// <summary>GC application, such as "B.02.99".</summary>
        public string GCApplication { get; set; }
        /// <summary>Manufacturing.</summary>
        public string Manufacturing { get; set; }
    }

    /// <summary>Headspace samplers on the front and back.</summary>
    public class HeadspaceConfiguration
    {
        /// <summary>Back headspace; null when absent.</summary>
        public HeadspaceInformation Back { get; set; }
        /// <summary>Front headspace; null when absent.</summary>
        public HeadspaceInformation Front { get; set; }
    }

    /// <summary>One headspace sampler.</summary>
    public class HeadspaceInformation
    {
        /// <summary>Direct communication enabled.</summary>
        public bool DCOMMEnabled { get; set; }
        /// <summary>Communication state.</summary>
        public HeadspaceCommunicationState Status { get; set; }
        /// <summary>Headspace kind.</summary>
        public HeadspaceType Type { get; set; }
    }

    /// <summary>Method of pressure control module channel A.</summary>
    public class PCMModuleControlChannelA
    {
        /// <summary>True when the channel takes part in readiness.</summary>
        public bool DeterminesReadiness { get; set; }
        /// <summary>Channel setpoints.</summary>
        public PCMModuleControlChannelASetpoints Setpoints { get; set; }
    }

    /// <summary>Setpoints of pressure control module channel A.</summary>
    public class PCMModuleControlChannelASetpoints
    {
        /// <summary>Control mode.</summary>
        public PressureControlModeID Mode { get; set; }
        /// <summary>Flow or pressure program, by Mode.</summary>
        public RampControl Pneumatics { get; set; }
        /// <summary>Pressure, microbar.</summary>
        public double Pressure { get; set; }
        /// <summary>Temperature program, degrees C.</summary>
        public RampControl Temperature { get; set; }
        /// <summary>Total flow, mL/min.</summary>
        public double TotalFlow { get; set; }
    }

    /// <summary>Method of pressure control module channel B.</summary>
    public class PCMModuleControlChannelB
    {
        /// <summary>True when the channel takes part in readiness.</summary>
        public bool DeterminesReadiness { get; set; }
        /// <summary>Pressure program, microbar.</summary>
        public RampControl Pressure { get; set; }
    }

    /// <summary>Oven setpoints.</summary>
    public class OvenMethodSetpoints
    {
        /// <summary>Equilibration time, minutes.</summary>
        public double EquilibrationTime { get; set; }
        /// <summary>Cryo fault detection.</summary>
        public OnOffState FaultDetection { get; set; }
        /// <summary>Quick cryo cool.</summary>
        public OnOffState QuickCool { get; set; }
        /// <summary>Temperature program, degrees C.</summary>
        public RampControl Temperature { get; set; }
        /// <summary>Cryo timeout, minutes.</summary>
        public double Timeout { get; set; }
        /// <summary>Cryo timeout detection.</summary>
        public OnOffState TimeoutDetection { get; set; }
        /// <summary>Use cryo.</summary>
        public OnOffState UseCryo { get; set; }
        /// <summary>Temperature below which cryo is used, degrees C.</summary>
        public double UseTemp { get; set; }
    }

    /// <summary>One part (consumable) of a component.</summary>
    public class IPBModelConfigurationComponentConfigurationPart
    {
        /// <summary>Description.</summary>
        public string Description { get; set; }
        /// <summary>Part number.</summary>
        public string Number { get; set; }
        /// <summary>Part kind.</summary>
        public string type { get; set; }
    }

    /// <summary>Pressure control module channel B configuration.</summary>
    public class GC_PCMInfoChannelB
    {
        /// <summary>Control mode.</summary>
        public PressureControlModeID ControlMode { get; set; }
        /// <summary>Gas.</summary>
        public GasID Gas { get; set; }
        /// <summary>Channel name.</summary>
        public string Name { get; set; }
    }

    /// <summary>LTM column temperature.</summary>
    public class ColumnMethodLTM
    {
        /// <summary>Temperature program, degrees C.</summary>
        public RampControl Temperature { get; set; }
    }

    /// <summary>Sampler tray hardware.</summary>
    public class ALSTrayInfo
    {
        /// <summary>Barcode reader present.</summary>
        public bool BCRPresent { get; set; }
        /// <summary>Firmware revision.</summary>
        public string FirmwareRev { get; set; }
        /// <summary>Manufacturing id.</summary>
        public string ManufacturingID { get; set; }
        /// <summary>Model number.</summary>
        public string Model { get; set; }
        /// <summary>Vial positions.</summary>
        public int Positions { get; set; }
        /// <summary>Tray is present.</summary>
        public bool Present { get; set; }
    }

    /// <summary>Sampler controller hardware.</summary>
    public class ALSControllerInfo
    {
        /// <summary>Firmware revision.</summary>
        public string FirmwareRev { get; set; }
        /// <summary>Manufacturing id.</summary>
        public string ManufacturingID { get; set; }
        /// <summary>Model number.</summary>
        public string Model { get; set; }
        /// <summary>Controller is present.</summary>
        public bool Present { get; set; }
    }

    /// <summary>Solvent washes.</summary>
    public class WashControl
    {
        /// <summary>Dispense speed.</summary>
        public double DispenseSpeed { get; set; }
        /// <summary>Draw speed.</summary>
        public double DrawSpeed { get; set; }
        /// <summary>Number of washes.</summary>
        public int Reps { get; set; }
        /// <summary>Volume, percent of the syringe.</summary>
        public double Volume { get; set; }
    }

    /// <summary>Sample washes.</summary>
    public class SampleWashControl
    {
        /// <summary>Dispense speed.</summary>
        public double DispenseSpeed { get; set; }
        /// <summary>Draw speed.</summary>
        public double DrawSpeed { get; set; }
        /// <summary>Number of washes.</summary>
        public int Reps { get; set; }
        /// <summary>Volume, percent of the syringe.</summary>
        public double Volume { get; set; }
    }

    /// <summary>Sample pumps.</summary>
    public class PumpControl
    {
        /// <summary>Number of pumps.</summary>
        public int Reps { get; set; }
    }

    /// <summary>Mini sample station setpoints.</summary>
    public class MSSMethodSetpoints
    {
        /// <summary>Carrier flow, mL/min.</summary>
        public double CarrierFlow { get; set; }
        /// <summary>Carrier flow on/off.</summary>
        public OnOffState CarrierFlowState { get; set; }
        /// <summary>Cleaning flow, mL/min.</summary>
        public double CleaningFlow { get; set; }
        /// <summary>Cleaning temperature, degrees C.</summary>
        public double CleaningTemp { get; set; }
        /// <summary>Cleaning time, minutes.</summary>
        public double CleaningTime { get; set; }
        /// <summary>Conditioning flow, mL/min.</summary>
        public double ConditionFlow { get; set; }
        /// <summary>Conditioning temperature, degrees C.</summary>
        public int ConditionTemp { get; set; }
        /// <summary>Conditioning time, minutes.</summary>
        public double ConditionTime { get; set; }
        /// <summary>Run the cleaning step.</summary>
        public bool EnableClean { get; set; }
        /// <summary>Run leak detection.</summary>
        public bool EnableLeakDetection { get; set; }
        /// <summary>Run the pressurize step.</summary>
        public bool EnablePressurize { get; set; }
        /// <summary>Run the purge step.</summary>
        public bool EnablePurge { get; set; }
        /// <summary>Run the sample step.</summary>
        public bool EnableSample { get; set; }
        /// <summary>Operation mode.</summary>
        public MSSOperationModeEnum OperationMode { get; set; }
        /// <summary>Pressurize time, minutes.</summary>
        public double PressurizeTime { get; set; }
        /// <summary>Purge flow, mL/min.</summary>
        public double PurgeFlow { get; set; }
        /// <summary>Purge time, minutes.</summary>
        public double PurgeTime { get; set; }
        /// <summary>Sample purge flow on/off.</summary>
        public OnOffState SamplePurgeFlowState { get; set; }
        /// <summary>Sampling flow, mL/min.</summary>
        public double SamplingFlow { get; set; }
        /// <summary>Sampling time, minutes.</summary>
        public double SamplingTime { get; set; }
        /// <summary>Tube heater on/off.</summary>
        public OnOffState TubeState { get; set; }
        /// <summary>Tube temperature program, degrees C.</summary>
        public RampControl TubeTemp { get; set; }
        /// <summary>Valve box heater on/off.</summary>
        public OnOffState ValveBoxState { get; set; }
        /// <summary>Valve box temperature, degrees C.</summary>
        public double ValveBoxTemp { get; set; }
        /// <summary>Transfer line heater on/off.</summary>
        public OnOffState XferLineState { get; set; }
        /// <summary>Transfer line temperature, degrees C.</summary>
        public double XferLineTemp { get; set; }
    }

    /// <summary>Inlet operating mode settings.</summary>
    public class InletMethodSetpointsOperation
    {
        /// <summary>Operating mode.</summary>
        public InletMethodSetpointsOperationMode Mode { get; set; }
        /// <summary>Pulse pressure, microbar.</summary>
        public double PulsePressure { get; set; }
        /// <summary>Pulse time, minutes.</summary>
        public double PulseTime { get; set; }
        /// <summary>Purge flow, mL/min.</summary>
        public double PurgeFlow { get; set; }
        /// <summary>Purge time, minutes.</summary>
        public double PurgeTime { get; set; }
        /// <summary>Split ratio.</summary>
        public double SplitRatio { get; set; }
        /// <summary>Vent flow, mL/min.</summary>
        public double VentFlow { get; set; }
        /// <summary>Vent pressure, microbar.</summary>
        public double VentPressure { get; set; }
        /// <summary>Vent time, minutes.</summary>
        public double VentTime { get; set; }
        /// <summary>Volatiles interface inject time, minutes.</summary>
        public double VIInjectTime { get; set; }
    }

    /// <summary>Inlet setpoints.</summary>
    public class InletMethodSetpoints
    {
        /// <summary>Cool on-column inlet tracks the oven.</summary>
        public bool COCTrackOven { get; set; }
        /// <summary>Pneumatic control mode.</summary>
        public PneumaticControlMode ControlMode { get; set; }
        /// <summary>Cryo setpoints; null without cryo.</summary>
        public CryoControl Cryo { get; set; }
        /// <summary>Gas saver; null when not set.</summary>
        public InletGasSaverControl GasSaver { get; set; }
        /// <summary>Operating mode settings.</summary>
        public InletMethodSetpointsOperation Operation { get; set; }
        /// <summary>Post-run settings; null when not set.</summary>
        public InletMethodSetpointsPostRun PostRun { get; set; }
        /// <summary>Pressure program, microbar.</summary>
        public RampControl Pressure { get; set; }
        /// <summary>Septum purge flow, mL/min.</summary>
        public double SeptumPurgeFlow { get; set; }
        /// <summary>Septum purge on/off.</summary>
        public OnOffState SeptumPurgeState { get; set; }
        /// <summary>Switched septum purge.</summary>
        public bool SeptumPurgeSwitching { get; set; }
        /// <summary>Temperature program, degrees C.</summary>
        public RampControl Temperature { get; set; }
        /// <summary>Total flow, mL/min.</summary>
        public double TotalFlow { get; set; }
        /// <summary>Total flow on/off.</summary>
        public OnOffState TotalFlowState { get; set; }
    }

    /// <summary>Sampler injection settings.</summary>
    public class InjectionControl
    {
        /// <summary>Plunger dispense speed.</summary>
        public double DispenseSpeed { get; set; }
        /// <summary>Delay between repeated injections, seconds.</summary>
        public double LargeVolumeDelay { get; set; }
        /// <summary>Injections per sample; 1 is a single injection.</summary>
        public int LargeVolumeReps { get; set; }
        /// <summary>Dwell after injection, hundredths of a minute.</summary>
        public double PostInjectionDwellTime { get; set; }
        /// <summary>Dwell before injection, hundredths of a minute.</summary>
        public double PreInjectionDwellTime { get; set; }
    }

    /// <summary>Valve box hardware.</summary>
    public class GC_ConfigurationFixedValveBox
    {
        /// <summary>True when the GC is configured for the valve box.</summary>
        public bool ConfiguredForGC { get; set; }
        /// <summary>The box's two heaters.</summary>
        public HeaterFixedInfo[] Heater { get; set; }
    }

    /// <summary>How to reach the instrument, its configuration and its stored methods and schedule.</summary>
    public class GCConnectionConfiguration
    {
        /// <summary>Conditioning method.</summary>
        public MethodPlusType ConditioningMethod { get; set; }
        /// <summary>Connection settings.</summary>
        public ConnectionSettings ConnectionSettings { get; set; }
        /// <summary>Instrument configuration.</summary>
        public GC_Configuration GCConfiguration { get; set; }
        /// <summary>Headspace samplers; null without any.</summary>
        public HeadspaceConfiguration Headspace { get; set; }
        /// <summary>Sleep and wake schedule.</summary>
        public InstrumentScheduleEntryType[] InstrumentSchedule { get; set; }
        /// <summary>Keyboard is locked.</summary>
        public bool KeyboardLocked { get; set; }
        /// <summary>Which keyboard functions are locked.</summary>
        public KeyboardLockOptions KeyboardLockedExtended { get; set; }
        /// <summary>True when KeyboardLockedExtended is given.</summary>
        [XmlIgnore]
        public bool KeyboardLockedExtendedSpecified { get; set; }
        /// <summary>True when KeyboardLocked is given.</summary>
        [XmlIgnore]
        public bool KeyboardLockedSpecified { get; set; }
        /// <summary>MS vent method.</summary>
        public MethodPlusType MSVentMethod { get; set; }
        /// <summary>No prep run on manual injection.</summary>
        public bool NoPrepOnManual { get; set; }
        /// <summary>True when NoPrepOnManual is given.</summary>
        [XmlIgnore]
        public bool NoPrepOnManualSpecified { get; set; }
        /// <summary>Sleep method.</summary>
        public MethodPlusType SleepMethod { get; set; }
        /// <summary>Wake method.</summary>
        public MethodPlusType WakeMethod { get; set; }
    }

    /// <summary>How the instrument is connected.</summary>
    public enum ConnectionTypeEnum
    {
        /// <summary>Not connected (an offline or synthesized configuration).</summary>
        None = 0,
        /// <summary>Network connection.</summary>
        LAN = 1,
    }

    /// <summary>Instrument identity and address.</summary>
    public class ConnectionSettings
    {
        /// <summary>Address.</summary>
        public string ConnectionSpecification { get; set; }
        /// <summary>Model name, such as "Agilent 7890B".</summary>
        public string ModelName { get; set; }
        /// <summary>Serial number.</summary>
        public string SerialNumber { get; set; }
        /// <summary>Connection kind.</summary>
        public ConnectionTypeEnum TypeOfConnection { get; set; }
        /// <summary>Contract version.</summary>
        public string WsdlVersion { get; set; }
    }

    /// <summary>One sample draw.</summary>
    public class DrawControl
    {
        /// <summary>Air gap.</summary>
        public double Airgap { get; set; }
        /// <summary>Needle depth offset.</summary>
        public int DepthOffset { get; set; }
        /// <summary>Draw speed.</summary>
        public int DrawSpeed { get; set; }
        /// <summary>Viscosity delay, seconds.</summary>
        public int ViscosityDelay { get; set; }
        /// <summary>Volume, percent of the syringe.</summary>
        public double Volume { get; set; }
    }

    /// <summary>Detector setpoints.</summary>
    public class DetectorMethodSetpoints
    {
        /// <summary>Column compensation 1.</summary>
        public int ColComp1 { get; set; }
        /// <summary>True when ColComp1 is given.</summary>
        [XmlIgnore]
        public bool ColComp1Specified { get; set; }
        /// <summary>Column compensation 2.</summary>
        public int ColComp2 { get; set; }
        /// <summary>True when ColComp2 is given.</summary>
        [XmlIgnore]
        public bool ColComp2Specified { get; set; }
        /// <summary>Constant column plus makeup flow.</summary>
        public bool ConstantTotalFlow { get; set; }
        /// <summary>Constant total fuel flow.</summary>
        public bool ConstantTotalFuel { get; set; }
        /// <summary>True when ConstantTotalFuel is given.</summary>
        [XmlIgnore]
        public bool ConstantTotalFuelSpecified { get; set; }
        /// <summary>Electronics on/off.</summary>
        public OnOffState Electronics { get; set; }
        /// <summary>Flame on/off.</summary>
        public OnOffState Flame { get; set; }
        /// <summary>Fuel on/off.</summary>
        public OnOffState Fuel { get; set; }
        /// <summary>Fuel flow, mL/min.</summary>
        public double FuelFlow { get; set; }
        /// <summary>Heater on/off.</summary>
        public OnOffState Heater { get; set; }
        /// <summary>Makeup on/off.</summary>
        public OnOffState Makeup { get; set; }
        /// <summary>Makeup flow, mL/min.</summary>
        public double MakeupFlow { get; set; }
        /// <summary>Detector state.</summary>
        public DetectorMethodSetpointsState State { get; set; }
        /// <summary>Temperature, degrees C.</summary>
        public double Temperature { get; set; }
        /// <summary>Second temperature, degrees C.</summary>
        public double Temperature2 { get; set; }
        /// <summary>True when Temperature2 is given.</summary>
        [XmlIgnore]
        public bool Temperature2Specified { get; set; }
        /// <summary>Total flow, mL/min.</summary>
        public double TotalFlow { get; set; }
        /// <summary>Utility gas on/off.</summary>
        public OnOffState Utility { get; set; }
        /// <summary>Utility flow, mL/min.</summary>
        public double UtilityFlow { get; set; }
    }

    /// <summary>Cryo focus method (no settings).</summary>
    public class CryoFocusMethod
    {
    }

    /// <summary>Column tag properties.</summary>
    public class ColumnEEPROMProperties
    {
        /// <summary>Diameter, m.</summary>
        public double Diameter { get; set; }
        /// <summary>Tag layout revision.</summary>
        public int EEPROM_Rev { get; set; }
        /// <summary>Film thickness, m.</summary>
        public double FilmThickness { get; set; }
        /// <summary>Column id number.</summary>
        public string IDNo { get; set; }
        /// <summary>Length, m.</summary>
        public double Length { get; set; }
        /// <summary>Manufacturer code.</summary>
        public int Manufacturer { get; set; }
        /// <summary>Maximum temperature, degrees C.</summary>
        public double MaxTemp { get; set; }
        /// <summary>Manufacturing date code.</summary>
        public int MfgDate { get; set; }
        /// <summary>Minimum temperature, degrees C.</summary>
        public double MinTemp { get; set; }
        /// <summary>Part number.</summary>
        public string PartNo { get; set; }
        /// <summary>Phase abbreviation.</summary>
        public string PhaseAbbrev { get; set; }
        /// <summary>Maximum programmed temperature, degrees C.</summary>
        public double ProgramMaxTemp { get; set; }
        /// <summary>Tester id.</summary>
        public uint TesterId { get; set; }
        /// <summary>Column type code.</summary>
        public int Type { get; set; }
    }

    /// <summary>Column tag contents.</summary>
    public class ColumnEEPROM
    {
        /// <summary>Properties.</summary>
        public ColumnEEPROMProperties Properties { get; set; }
        /// <summary>Whether the tag read is valid.</summary>
        public TagValidity Validity { get; set; }
    }

    /// <summary>Sampler tray chiller.</summary>
    public class AlsTrayChillerInfo
    {
        /// <summary>On/off.</summary>
        public OnOffState Enable { get; set; }
        /// <summary>Allowed band around the target, degrees C.</summary>
        public int ErrorBand { get; set; }
        /// <summary>Target temperature, degrees C.</summary>
        public int TargetTemp { get; set; }
    }

    /// <summary>Barcode reader mixing.</summary>
    public class ALSSampleMixingControl
    {
        /// <summary>Mixing cycles.</summary>
        public int Cycles { get; set; }
        /// <summary>True when Cycles is given.</summary>
        [XmlIgnore]
        public bool CyclesSpecified { get; set; }
        /// <summary>Mixing enabled.</summary>
        public bool Enable { get; set; }
        /// <summary>True when Enable is given.</summary>
        [XmlIgnore]
        public bool EnableSpecified { get; set; }
        /// <summary>Speed, rpm.</summary>
        public int Speed { get; set; }
        /// <summary>True when Speed is given.</summary>
        [XmlIgnore]
        public bool SpeedSpecified { get; set; }
        /// <summary>Mixing time, seconds.</summary>
        public int Time { get; set; }
    }

    /// <summary>Barcode reader heating.</summary>
    public class ALSSampleBCRHeatingControl
    {
        /// <summary>Heating time, minutes.</summary>
        public double Duration { get; set; }
        /// <summary>Heating enabled.</summary>
        public bool Enable { get; set; }
        /// <summary>Heater setpoint, degrees C.</summary>
        public double Setpt { get; set; }
    }

    /// <summary>Barcode reader configuration.</summary>
    public class ALSBarcodeReaderInfo
    {
        /// <summary>Symbology.</summary>
        public ALSBarcodeSymEnum BCRSymbol { get; set; }
        /// <summary>True when BCRSymbol is given.</summary>
        [XmlIgnore]
        public bool BCRSymbolSpecified { get; set; }
        /// <summary>Read 2 of 5 codes.</summary>
        public OnOffState Enable2Of5 { get; set; }
        /// <summary>Read 3 of 9 codes.</summary>
        public OnOffState Enable3Of9 { get; set; }
        /// <summary>Check the checksum.</summary>
        public OnOffState EnableChecksum { get; set; }
        /// <summary>Read UPC codes.</summary>
        public OnOffState EnableUPC { get; set; }
    }

    /// <summary>Actual values by device.</summary>
    public class StatusExstatus
    {
        /// <summary>Aux pressure controllers.</summary>
        public StatusExstatusAPC[] APC { get; set; }
        /// <summary>Inlets.</summary>
        public StatusExstatusInlet[] Inlet { get; set; }
        /// <summary>Pressure control modules.</summary>
        public StatusExstatusPCM[] PCM { get; set; }
    }

    /// <summary>Total flow range with helium or hydrogen.</summary>
    public class InletMetadataTypeTotalFlowHeH2
    {
        /// <summary>Maximum, mL/min.</summary>
        public double Maximum { get; set; }
        /// <summary>Minimum, mL/min.</summary>
        public double Minimum { get; set; }
    }

    /// <summary>Total flow range with argon or nitrogen.</summary>
    public class InletMetadataTypeTotalFlowArN2
    {
        /// <summary>Maximum, mL/min.</summary>
        public double Maximum { get; set; }
        /// <summary>Minimum, mL/min.</summary>
        public double Minimum { get; set; }
    }

    /// <summary>Detector makeup flow limit.</summary>
    public class DetectorMetadataTypeMakeupFlow
    {
        /// <summary>Maximum, mL/min.</summary>
        public double Maximum { get; set; }
    }

    /// <summary>Sampler tray Peltier cooler.</summary>
    public class ALSVariableInfoTrayPeltierCooler
    {
        /// <summary>Cooler enabled.</summary>
        public bool Enable { get; set; }
        /// <summary>Offset, degrees C.</summary>
        public double OffsetTemp { get; set; }
        /// <summary>Setpoint, degrees C.</summary>
        public double Setpoint { get; set; }
    }

    /// <summary>Inlet post-run settings.</summary>
    public class InletMethodSetpointsPostRun
    {
        /// <summary>Post-run total flow, mL/min.</summary>
        public double TotalFlow { get; set; }
    }

    /// <summary>Cryo focus hardware.</summary>
    public class GC_ConfigurationFixedCryoFocus
    {
        /// <summary>True when the GC is configured for cryo focus.</summary>
        public bool ConfiguredForGC { get; set; }
    }

    /// <summary>Actual values of one pressure control module.</summary>
    public class StatusExstatusPCM
    {
        /// <summary>Channel B actual pressure, microbar.</summary>
        public double APC_Channel_Actual { get; set; }
        /// <summary>Channel A actual flow, mL/min.</summary>
        public double FlowActual { get; set; }
        /// <summary>Channel A actual pressure, microbar.</summary>
        public double PressureActual { get; set; }
    }

    /// <summary>Actual values of one inlet.</summary>
    public class StatusExstatusInlet
    {
        /// <summary>Inlet EPC actuals.</summary>
        public StatusExstatusInletEPC EPC { get; set; }
    }

    /// <summary>Actual values of one aux pressure controller.</summary>
    public class StatusExstatusAPC
    {
        /// <summary>Channels.</summary>
        public StatusExstatusAPCChannel[] Channel { get; set; }
    }

    /// <summary>Actual values of an inlet EPC.</summary>
    public class StatusExstatusInletEPC
    {
        /// <summary>Actual total flow, mL/min.</summary>
        public double FlowActual { get; set; }
        /// <summary>Actual pressure, microbar.</summary>
        public double PressureActual { get; set; }
        /// <summary>Actual septum purge flow, mL/min.</summary>
        public double SP_Actual { get; set; }
    }

    /// <summary>Actual value of one aux pressure channel.</summary>
    public class StatusExstatusAPCChannel
    {
        /// <summary>Actual pressure, microbar.</summary>
        public double Actual { get; set; }
    }

    /// <summary>Time events of one signal.</summary>
    public class MethodSupplementsignalTimeEvents
    {
        /// <summary>Events in time order.</summary>
        public List<SignalTimeTableRow> Events { get; set; }
    }
}
