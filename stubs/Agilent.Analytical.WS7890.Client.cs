using System;
using System.Collections.Generic;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.ColumnDB;
using Agilent.Analytical.UIShared;

namespace Agilent.Analytical.WS7890.Client
{
    public class GC_Configuration
    {
        public GC_ConfigurationFixed Fixed { get; set; }
        public VariableConfiguration Variable { get; set; }
    }
    public class Method
    {
        public CounterEnable[] Counter { get; set; }
        public MethodGC GC { get; set; }
        public MSSMethod MSS { get; set; }
        public ALSControl Sampler { get; set; }
    }
    public class GC_ColumnInfo
    {
        public double CalculatedDiameter { get; set; }
        public double CalculatedLength { get; set; }
        public DateTime CalibrationDateTime { get; set; }
        public CalibrationModeID CalibrationMode { get; set; }
        public double ColumnMaxTemp { get; set; }
        public int ColumnMinTemp { get; set; }
        public bool ColumnMinTempSpecified { get; set; }
        public double FilmThickness { get; set; }
        public ThermalZoneID HeaterID { get; set; }
        public PneumaticConnectionEnum InletConnection { get; set; }
        public ColumnSegment InSegment { get; set; }
        public bool Locked { get; set; }
        public bool LockedSpecified { get; set; }
        public double MaxTempOverride { get; set; }
        public bool MaxTempOverrideSpecified { get; set; }
        public string Name { get; set; }
        public double NominalDiameter { get; set; }
        public double NominalLength { get; set; }
        public PneumaticConnectionEnum OutletConnection { get; set; }
        public ColumnSegment OutSegment { get; set; }
        public bool Present { get; set; }
        public double ProgramMaxTemp { get; set; }
        public bool ProgramMaxTempSpecified { get; set; }
        public ColumnSegment Segment2 { get; set; }
        public string SerialNumber { get; set; }
        public ColumnEEPROM Tag { get; set; }
        public string Type { get; set; }
    }
    public class RampControl
    {
        public double InitialHoldTime { get; set; }
        public double InitialValue { get; set; }
        public double PostRunValue { get; set; }
        public RampSpec[] Ramp { get; set; }
        public OnOffState State { get; set; }
    }
    public class VariableConfiguration
    {
        public ALSVariableInfo ALS { get; set; }
        public APCInfoType[] APC { get; set; }
        public bool AutoPrepRunEnabled { get; set; }
        public HeaterVariableInfo[] AuxHeater { get; set; }
        public GC_ColumnInfo[] Column { get; set; }
        public CounterInfo[] Counter { get; set; }
        public VariableConfigurationDetector[] Detector { get; set; }
        public GC_InletInfo[] Inlet { get; set; }
        public VariableConfigurationMSS MSS { get; set; }
        public OvenInfo Oven { get; set; }
        public GC_PCMInfo[] PCM { get; set; }
        public PressureUnitsEnum PressureUnits { get; set; }
        public ChannelType QQQ { get; set; }
        public VariableConfigurationValve[] Valve { get; set; }
    }
    public class GC_ConfigurationFixed
    {
        public ALSInfo ALS { get; set; }
        public PoP_DeviceInfo[] APC { get; set; }
        public HeaterFixedInfo[] AuxHeater { get; set; }
        public bool BaxterConfigured { get; set; }
        public bool BaxterConfiguredSpecified { get; set; }
        public GC_ConfigurationFixedCryoFocus CryoFocus { get; set; }
        public CryoTypeID CryoType { get; set; }
        public GC_ConfigurationFixedDetector[] Detector { get; set; }
        public FirmwareRevisionInfo FWRevision { get; set; }
        public PoP_DeviceInfo GCxGCValve { get; set; }
        public bool HydrogenSensorPresent { get; set; }
        public bool HydrogenSensorPresentSpecified { get; set; }
        public GC_ConfigurationFixedInlet[] Inlet { get; set; }
        public MSSInfo MSS { get; set; }
        public GC_ConfigurationFixedPCM[] PCM { get; set; }
        public PoP_DeviceInfo QQQ { get; set; }
        public GC_ConfigurationFixedValve[] Valve { get; set; }
        public GC_ConfigurationFixedValveBox ValveBox { get; set; }
    }
    public class SignalSourceInfo
    {
        public SignalSourceModuleID P0 { get; set; }
        public SignalSourceSubSystemID P1 { get; set; }
        public SignalSourceSignalID P2 { get; set; }
        public uint P3 { get; set; }
    }
    public class GCContextualMethod
    {
        public GCConnectionConfiguration configuration { get; set; }
        public Method method { get; set; }
        public MethodSupplement supplement { get; set; }
    }
    public class GC_ConfigurationFixedDetector
    {
        public PoP_DeviceInfo EPC { get; set; }
        public HeaterFixedInfo[] Heater { get; set; }
        public PoP_DeviceInfo[] Signal { get; set; }
    }
    public class VariableConfigurationDetector
    {
        public bool AutoAdjust { get; set; }
        public bool AutoAdjustSpecified { get; set; }
        public int BeadVoltage { get; set; }
        public bool BlosBead { get; set; }
        public bool BlosBeadSpecified { get; set; }
        public bool DryBead { get; set; }
        public bool DryBeadSpecified { get; set; }
        public GasID FuelGas { get; set; }
        public double LitOffset { get; set; }
        public GasID MakeupGas { get; set; }
        public int MaxBeadVoltage { get; set; }
        public bool MaxBeadVoltageSpecified { get; set; }
        public GasID UtilityGas { get; set; }
    }
    public class GC_InletInfo
    {
        public CryoTypeID CryoType { get; set; }
        public GasID Gas { get; set; }
    }
    public class InletMetadataType
    {
        public InletMetadataTypeTotalFlowArN2 TotalFlowArN2 { get; set; }
        public InletMetadataTypeTotalFlowHeH2 TotalFlowHeH2 { get; set; }
    }
    public class GC_ConfigurationFixedInlet : PoP_DeviceInfo
    {
        public bool ConfiguredForGC { get; set; }
        public bool CryoPresent { get; set; }
        public HeaterFixedInfo Heater { get; set; }
        public DeviceTypeID TypeID { get; set; }
    }
    public class RampSpec
    {
        public double HoldTime { get; set; }
        public double Next { get; set; }
        public double Rate { get; set; }
    }
    public class ColumnSegment
    {
        public double FilmThickness { get; set; }
        public ThermalZoneID HeaterID { get; set; }
        public double NominalDiameter { get; set; }
        public double NominalLength { get; set; }
    }
    public class ALSInfo
    {
        public ALSInjectorInfo BackInjector { get; set; }
        public ALSControllerInfo Controller { get; set; }
        public ALSInjectorInfo FrontInjector { get; set; }
        public ALSTrayInfo Tray { get; set; }
    }
    public class PoP_DeviceInfo
    {
        public bool ConfiguredForGC { get; set; }
        public DeviceTypeID TypeID { get; set; }
    }
    public class VariableConfigurationValve
    {
        public bool BCDInverted { get; set; }
        public double LoopVolume { get; set; }
        public string Name { get; set; }
        public double StepTime { get; set; }
        public ValveType Type { get; set; }
    }
    public class StatusEx
    {
        public StatusExstatus status { get; set; }
    }
    public class IPBModelConfigurationComponentConfiguration
    {
        public string name { get; set; }
        public IPBModelConfigurationComponentConfigurationPart[] Parts { get; set; }
        public string Type { get; set; }
    }
    public class ColumnMethod : ReadinessControl
    {
        public ColumnMethodLTM LTM { get; set; }
        public ColumnMethodSetpoints Setpoints { get; set; }
    }
    public class ChannelType
    {
        public GasID Gas { get; set; }
        public string Name { get; set; }
    }
    public class SignalTimeTableRow
    {
        public object Event { get; set; }
        public double Time { get; set; }
    }
    public class QQQMethod
    {
        public bool DeterminesReadiness { get; set; }
        public double FlowHe { get; set; }
        public double FlowN2Ar { get; set; }
        public OnOffState StateHe { get; set; }
        public OnOffState StateN2Ar { get; set; }
    }
    public class HeaterVariableInfo
    {
        public CryoTypeID CryoType { get; set; }
        public bool CryoTypeSpecified { get; set; }
        public double MaxRate { get; set; }
        public bool MaxRateSpecified { get; set; }
        public double MaxTemp { get; set; }
        public bool MaxTempSpecified { get; set; }
        public string Name { get; set; }
        public PositionID Type { get; set; }
    }
    public class HeaterFixedInfo
    {
        public bool ConfiguredForGC { get; set; }
        public int CryoValve { get; set; }
        public bool CryoValveSpecified { get; set; }
        public object Position { get; set; }
        public double Power { get; set; }
    }
    public class GC_ConfigurationFixedValve
    {
        public bool ConfiguredForGC { get; set; }
    }
    public class AuxThermalZoneMethod
    {
        public CryoControl CryoSetpoints { get; set; }
        public bool DeterminesReadiness { get; set; }
        public RampControl Temperature { get; set; }
    }
    public class AuxPressureMethod
    {
        public bool DeterminesReadiness { get; set; }
        public RampControl Pressure { get; set; }
    }
    public class APCInfoType
    {
        public ChannelType[] Channel { get; set; }
    }
    public class ALSTrayControl
    {
        public ALSSampleBCRHeatingControl BCRHeating { get; set; }
        public ALSSampleMixingControl Mixing { get; set; }
        public double Temperature { get; set; }
        public bool TemperatureSpecified { get; set; }
        public bool UseBarcodeReader { get; set; }
        public bool UseBarcodeReaderSpecified { get; set; }
    }
    public class ALSInjectorInfo
    {
        public bool Aligned { get; set; }
        public bool CompatibleWithTray { get; set; }
        public bool DoorClosed { get; set; }
        public string FirmwareRev { get; set; }
        public string ManufacturingID { get; set; }
        public string Model { get; set; }
        public bool Mounted { get; set; }
        public NumberOfStops NumberOfSampleStops { get; set; }
        public bool Present { get; set; }
        public int SyringeCarriage { get; set; }
        public bool SyringeCarriageSpecified { get; set; }
        public double SyringeVolume { get; set; }
        public int TurretMaxSamples { get; set; }
    }
    public class ALSInjectorControl
    {
        public OnOffState Fan { get; set; }
        public InjectionControl Injection { get; set; }
        public ALSInjModeEnum injmode { get; set; }
        public WashControl PostWashA { get; set; }
        public WashControl PostWashB { get; set; }
        public WashControl PreWashA { get; set; }
        public WashControl PreWashB { get; set; }
        public DrawControl[] Sample { get; set; }
        public PumpControl SamplePumps { get; set; }
        public SampleWashControl SampleWash { get; set; }
    }
    public class VariableConfigurationMSS
    {
        public GasID CarrierGasType { get; set; }
        public MSSConfigEnum MSSMode { get; set; }
        public bool MSSModeSpecified { get; set; }
    }
    public class ValveMethod
    {
        public GasSamplingValveControl GasSamplingValve { get; set; }
        public OnOffState InitialState { get; set; }
        public ValveMethodMultipositionValve MultipositionValve { get; set; }
    }
    public class SubscribeToDataRequestZeroInfo
    {
        public bool Zero { get; set; }
        public int[] ZeroAt { get; set; }
    }
    public class RuntimeEvent
    {
        public string ModuleMsg { get; set; }
        public int Position { get; set; }
        public double RunTime { get; set; }
        public EventType Type { get; set; }
        public double Value { get; set; }
    }
    public class PCMModuleControl
    {
        public PCMModuleControlChannelA ChannelA { get; set; }
        public PCMModuleControlChannelB ChannelB { get; set; }
    }
    public class OvenMethod
    {
        public bool DeterminesReadiness { get; set; }
        public OvenMethodSetpoints Setpoints { get; set; }
    }
    public class MethodSupplement
    {
        public SequenceAction AlsErrorAction { get; set; }
        public int firstSamplePreferences { get; set; }
        public double overlappedInjectionDelay { get; set; }
        public MethodSupplement.OverlappedInjectionMode overlappedInjectionMode { get; set; }
        public SignalSourceInfo[] signal { get; set; }
        public bool[] signalIsSaved { get; set; }
        public MethodSupplementsignalTimeEvents[] signalTimeEvents { get; set; }
        public SubscribeToDataRequestZeroInfo[] signalZero { get; set; }
        public static SignalSourceInfo MakeDefaultSignal() { throw new System.NotImplementedException(); }
        public enum OverlappedInjectionMode
        {
            Disabled = 0,
            Immediate = 1,
        }
    }
    public class MethodGC
    {
        public AuxPressureMethod[] AuxPressure { get; set; }
        public AuxThermalZoneMethod[] AuxThermalZone { get; set; }
        public ColumnMethod[] Column { get; set; }
        public CryoFocusMethod CryoFocus { get; set; }
        public DetectorMethod[] Detector { get; set; }
        public GCxGCValveMethod GCxGCValve { get; set; }
        public InletMethod[] Inlet { get; set; }
        public OvenMethod Oven { get; set; }
        public PCMModuleControl[] PCM { get; set; }
        public RuntimeEvent[] PersistentRuntimeEvents { get; set; }
        public double PostRunHoldTime { get; set; }
        public QQQMethod QQQ { get; set; }
        public ValveMethod[] Valve { get; set; }
        public ValveBoxMethod ValveBox { get; set; }
        public RuntimeEvent[] VolatileRuntimeEvents { get; set; }
    }
    public class MSSMethod
    {
        public bool DeterminesReadiness { get; set; }
        public MSSMethodSetpoints Setpoints { get; set; }
    }
    public class MSSInfo
    {
        public string FirmwareRev { get; set; }
        public string ManufacturingID { get; set; }
        public string Model { get; set; }
    }
    public class InletMethod : ReadinessControl
    {
        public bool DeterminesReadiness { get; set; }
        public InletMethodSetpoints Setpoints { get; set; }
    }
    public class GC_PCMInfo
    {
        public ChannelType ChannelA { get; set; }
        public GC_PCMInfoChannelB ChannelB { get; set; }
    }
    public class GC_ConfigurationFixedPCM
    {
        public PoP_DeviceInfo EPC { get; set; }
        public HeaterFixedInfo Heater { get; set; }
    }
    public class DetectorMethod : ReadinessControl
    {
        public DetectorMethodSetpoints Setpoints { get; set; }
    }
    public class ALSVariableInfo
    {
        public ALSInjectorVariableInfo BackInjector { get; set; }
        public ALSInjectorVariableInfo FrontInjector { get; set; }
        public ALSVariableInfoTray Tray { get; set; }
    }
    public class ALSInjectorVariableInfo
    {
        public int SolventMode { get; set; }
        public double SyringeVolume { get; set; }
        public bool SyringeVolumeSpecified { get; set; }
    }
    public class ALSControl
    {
        public ALSInjectorControl BackInjector { get; set; }
        public ALSInjectorControl FrontInjector { get; set; }
        public ALSTrayControl Tray { get; set; }
    }
    public class ValveBoxMethod
    {
        public bool DeterminesReadiness { get; set; }
        public bool DeterminesReadinessSpecified { get; set; }
        public OnOffState HeaterState { get; set; }
        public double Temperature { get; set; }
        public bool TemperatureSpecified { get; set; }
    }
    public class OvenInfo
    {
        public double MaximumTemperature { get; set; }
        public bool SlowFan { get; set; }
        public OvenType Type { get; set; }
        public ACVoltageID Voltage { get; set; }
    }
    public class MultipositionValveControl
    {
        public uint Position { get; set; }
    }
    public class MethodPlusType
    {
        public Method Method { get; set; }
    }
    public class MetadataMSS
    {
    }
    public class InstrumentScheduleEntryType
    {
        public InstrumentScheduleOperationType Action { get; set; }
        public bool RunConditioningMethod { get; set; }
        public int Time { get; set; }
        public bool WakeToActive { get; set; }
    }
    public class InletGasSaverControl
    {
        public double Flow { get; set; }
        public OnOffState State { get; set; }
        public double Time { get; set; }
    }
    public class GasSamplingValveControl
    {
        public double InjectTime { get; set; }
        public double LoadTime { get; set; }
    }
    public class GCxGCValveMethod
    {
        public double DelayTime { get; set; }
        public double ModulationTime { get; set; }
        public double SampleTime { get; set; }
        public OnOffState ValveIdleState { get; set; }
    }
    public class DetectorMetadataType
    {
        public DetectorMetadataTypeMakeupFlow MakeupFlow { get; set; }
    }
    public class CryoControl
    {
        public OnOffState FaultDetection { get; set; }
        public double Timeout { get; set; }
        public OnOffState TimeoutDetection { get; set; }
        public OnOffState UseCryo { get; set; }
        public double UseTemp { get; set; }
    }
    public class ALSVariableInfoTray
    {
        public ALSBarcodeReaderInfo BarcodeReader { get; set; }
        public ALSVariableInfoTrayPeltierCooler PeltierCooler { get; set; }
        public object RackHeaterOffsetTemp { get; set; }
        public bool RackHeaterOffsetTempSpecified { get; set; }
        public AlsTrayChillerInfo TrayChiller { get; set; }
    }
    public class CounterInfo
    {
        public uint ID { get; set; }
        public CounterThresholdInfo[] Threshold { get; set; }
        public CounterTypeID Type { get; set; }
    }
    public class CounterEnable
    {
        public bool Enabled { get; set; }
        public uint ID { get; set; }
    }
    public class CounterThresholdInfo
    {
        public CounterActionID Action { get; set; }
        public uint Value { get; set; }
    }
    public class ColumnMethodSetpoints
    {
        public RampControl Flow { get; set; }
        public ColumnFlowModeEnum Mode { get; set; }
    }
    public class ReadinessControl
    {
        public bool DeterminesReadiness { get; set; }
    }
    public class FirmwareRevisionInfo
    {
        public string BootLoader { get; set; }
        public string Font { get; set; }
        public string FPGA { get; set; }
        public string GCApplication { get; set; }
        public string Manufacturing { get; set; }
    }
    public class HeadspaceConfiguration
    {
        public HeadspaceInformation Back { get; set; }
        public HeadspaceInformation Front { get; set; }
    }
    public class HeadspaceInformation
    {
        public bool DCOMMEnabled { get; set; }
        public HeadspaceCommunicationState Status { get; set; }
        public HeadspaceType Type { get; set; }
    }
    public class PCMModuleControlChannelA
    {
        public bool DeterminesReadiness { get; set; }
        public PCMModuleControlChannelASetpoints Setpoints { get; set; }
    }
    public class PCMModuleControlChannelASetpoints
    {
        public PressureControlModeID Mode { get; set; }
        public RampControl Pneumatics { get; set; }
        public double Pressure { get; set; }
        public RampControl Temperature { get; set; }
        public double TotalFlow { get; set; }
    }
    public class PCMModuleControlChannelB
    {
        public bool DeterminesReadiness { get; set; }
        public RampControl Pressure { get; set; }
    }
    public class OvenMethodSetpoints
    {
        public double EquilibrationTime { get; set; }
        public OnOffState FaultDetection { get; set; }
        public OnOffState QuickCool { get; set; }
        public RampControl Temperature { get; set; }
        public double Timeout { get; set; }
        public OnOffState TimeoutDetection { get; set; }
        public OnOffState UseCryo { get; set; }
        public double UseTemp { get; set; }
    }
    public class IPBModelConfigurationComponentConfigurationPart
    {
        public string Description { get; set; }
        public string Number { get; set; }
        public string type { get; set; }
    }
    public class GC_PCMInfoChannelB
    {
        public PressureControlModeID ControlMode { get; set; }
        public GasID Gas { get; set; }
        public string Name { get; set; }
    }
    public class ColumnMethodLTM
    {
        public RampControl Temperature { get; set; }
    }
    public class ALSTrayInfo
    {
        public bool BCRPresent { get; set; }
        public string FirmwareRev { get; set; }
        public string ManufacturingID { get; set; }
        public string Model { get; set; }
        public int Positions { get; set; }
        public bool Present { get; set; }
    }
    public class ALSControllerInfo
    {
        public string FirmwareRev { get; set; }
        public string ManufacturingID { get; set; }
        public string Model { get; set; }
        public bool Present { get; set; }
    }
    public class WashControl
    {
        public double DispenseSpeed { get; set; }
        public double DrawSpeed { get; set; }
        public object Reps { get; set; }
        public double Volume { get; set; }
    }
    public class SampleWashControl
    {
        public double DispenseSpeed { get; set; }
        public double DrawSpeed { get; set; }
        public object Reps { get; set; }
        public double Volume { get; set; }
    }
    public class PumpControl
    {
        public object Reps { get; set; }
    }
    public class MSSMethodSetpoints
    {
        public double CarrierFlow { get; set; }
        public OnOffState CarrierFlowState { get; set; }
        public double CleaningFlow { get; set; }
        public double CleaningTemp { get; set; }
        public double CleaningTime { get; set; }
        public double ConditionFlow { get; set; }
        public int ConditionTemp { get; set; }
        public double ConditionTime { get; set; }
        public bool EnableClean { get; set; }
        public bool EnableLeakDetection { get; set; }
        public bool EnablePressurize { get; set; }
        public bool EnablePurge { get; set; }
        public bool EnableSample { get; set; }
        public MSSOperationModeEnum OperationMode { get; set; }
        public double PressurizeTime { get; set; }
        public double PurgeFlow { get; set; }
        public double PurgeTime { get; set; }
        public OnOffState SamplePurgeFlowState { get; set; }
        public double SamplingFlow { get; set; }
        public double SamplingTime { get; set; }
        public OnOffState TubeState { get; set; }
        public RampControl TubeTemp { get; set; }
        public OnOffState ValveBoxState { get; set; }
        public double ValveBoxTemp { get; set; }
        public OnOffState XferLineState { get; set; }
        public double XferLineTemp { get; set; }
    }
    public class InletMethodSetpointsOperation
    {
        public InletMethodSetpointsOperationMode Mode { get; set; }
        public double PulsePressure { get; set; }
        public double PulseTime { get; set; }
        public double PurgeFlow { get; set; }
        public double PurgeTime { get; set; }
        public double SplitRatio { get; set; }
        public double VentFlow { get; set; }
        public double VentPressure { get; set; }
        public double VentTime { get; set; }
        public double VIInjectTime { get; set; }
    }
    public class InletMethodSetpoints
    {
        public bool COCTrackOven { get; set; }
        public PneumaticControlMode ControlMode { get; set; }
        public CryoControl Cryo { get; set; }
        public InletGasSaverControl GasSaver { get; set; }
        public InletMethodSetpointsOperation Operation { get; set; }
        public InletMethodSetpointsPostRun PostRun { get; set; }
        public RampControl Pressure { get; set; }
        public double SeptumPurgeFlow { get; set; }
        public OnOffState SeptumPurgeState { get; set; }
        public bool SeptumPurgeSwitching { get; set; }
        public RampControl Temperature { get; set; }
        public double TotalFlow { get; set; }
        public OnOffState TotalFlowState { get; set; }
    }
    public class InjectionControl
    {
        public double DispenseSpeed { get; set; }
        public object LargeVolumeDelay { get; set; }
        public double LargeVolumeReps { get; set; }
        public double PostInjectionDwellTime { get; set; }
        public double PreInjectionDwellTime { get; set; }
    }
    public class GC_ConfigurationFixedValveBox
    {
        public bool ConfiguredForGC { get; set; }
        public HeaterFixedInfo[] Heater { get; set; }
    }
    public class GCConnectionConfiguration
    {
        public MethodPlusType ConditioningMethod { get; set; }
        public ConnectionSettings ConnectionSettings { get; set; }
        public GC_Configuration GCConfiguration { get; set; }
        public HeadspaceConfiguration Headspace { get; set; }
        public InstrumentScheduleEntryType[] InstrumentSchedule { get; set; }
        public bool KeyboardLocked { get; set; }
        public KeyboardLockOptions KeyboardLockedExtended { get; set; }
        public bool KeyboardLockedExtendedSpecified { get; set; }
        public bool KeyboardLockedSpecified { get; set; }
        public MethodPlusType MSVentMethod { get; set; }
        public bool NoPrepOnManual { get; set; }
        public bool NoPrepOnManualSpecified { get; set; }
        public MethodPlusType SleepMethod { get; set; }
        public MethodPlusType WakeMethod { get; set; }
    }
    public class DrawControl
    {
        public double Airgap { get; set; }
        public int DepthOffset { get; set; }
        public int DrawSpeed { get; set; }
        public int ViscosityDelay { get; set; }
        public double Volume { get; set; }
    }
    public class DetectorMethodSetpoints
    {
        public int ColComp1 { get; set; }
        public bool ColComp1Specified { get; set; }
        public int ColComp2 { get; set; }
        public bool ColComp2Specified { get; set; }
        public bool ConstantTotalFlow { get; set; }
        public bool ConstantTotalFuel { get; set; }
        public bool ConstantTotalFuelSpecified { get; set; }
        public OnOffState Electronics { get; set; }
        public OnOffState Flame { get; set; }
        public OnOffState Fuel { get; set; }
        public double FuelFlow { get; set; }
        public OnOffState Heater { get; set; }
        public OnOffState Makeup { get; set; }
        public double MakeupFlow { get; set; }
        public DetectorMethodSetpointsState State { get; set; }
        public double Temperature { get; set; }
        public double Temperature2 { get; set; }
        public bool Temperature2Specified { get; set; }
        public double TotalFlow { get; set; }
        public OnOffState Utility { get; set; }
        public double UtilityFlow { get; set; }
    }
    public class CryoFocusMethod
    {
    }
    public class ConnectionSettings
    {
        public string ConnectionSpecification { get; set; }
        public string ModelName { get; set; }
        public string SerialNumber { get; set; }
        public object TypeOfConnection { get; set; }
        public string WsdlVersion { get; set; }
    }
    public class ColumnEEPROMProperties
    {
        public double Diameter { get; set; }
        public int EEPROM_Rev { get; set; }
        public double FilmThickness { get; set; }
        public string IDNo { get; set; }
        public double Length { get; set; }
        public int Manufacturer { get; set; }
        public double MaxTemp { get; set; }
        public int MfgDate { get; set; }
        public double MinTemp { get; set; }
        public string PartNo { get; set; }
        public string PhaseAbbrev { get; set; }
        public double ProgramMaxTemp { get; set; }
        public uint TesterId { get; set; }
        public int Type { get; set; }
    }
    public class ColumnEEPROM
    {
        public ColumnEEPROMProperties Properties { get; set; }
        public TagValidity Validity { get; set; }
    }
    public class AlsTrayChillerInfo
    {
        public OnOffState Enable { get; set; }
        public int ErrorBand { get; set; }
        public int TargetTemp { get; set; }
    }
    public class ALSSampleMixingControl
    {
        public int Cycles { get; set; }
        public bool CyclesSpecified { get; set; }
        public bool Enable { get; set; }
        public bool EnableSpecified { get; set; }
        public int Speed { get; set; }
        public bool SpeedSpecified { get; set; }
        public int Time { get; set; }
    }
    public class ALSSampleBCRHeatingControl
    {
        public object Duration { get; set; }
        public bool Enable { get; set; }
        public double Setpt { get; set; }
    }
    public class ALSBarcodeReaderInfo
    {
        public ALSBarcodeSymEnum BCRSymbol { get; set; }
        public bool BCRSymbolSpecified { get; set; }
        public OnOffState Enable2Of5 { get; set; }
        public OnOffState Enable3Of9 { get; set; }
        public OnOffState EnableChecksum { get; set; }
        public OnOffState EnableUPC { get; set; }
    }
    public class StatusExstatus
    {
        public StatusExstatusAPC[] APC { get; set; }
        public StatusExstatusInlet[] Inlet { get; set; }
        public StatusExstatusPCM[] PCM { get; set; }
    }
    public class ValveMethodMultipositionValve
    {
        public uint Position { get; set; }
    }
    public class InletMetadataTypeTotalFlowHeH2
    {
        public double Maximum { get; set; }
        public double Minimum { get; set; }
    }
    public class InletMetadataTypeTotalFlowArN2
    {
        public double Maximum { get; set; }
        public double Minimum { get; set; }
    }
    public class DetectorMetadataTypeMakeupFlow
    {
        public double Maximum { get; set; }
    }
    public class ALSVariableInfoTrayPeltierCooler
    {
        public bool Enable { get; set; }
        public double OffsetTemp { get; set; }
        public double Setpoint { get; set; }
    }
    public class InletMethodSetpointsPostRun
    {
        public double TotalFlow { get; set; }
    }
    public class GC_ConfigurationFixedCryoFocus
    {
        public bool ConfiguredForGC { get; set; }
    }
    public class StatusExstatusPCM
    {
        public double APC_Channel_Actual { get; set; }
        public double FlowActual { get; set; }
        public double PressureActual { get; set; }
    }
    public class StatusExstatusInlet
    {
        public StatusExstatusInletEPC EPC { get; set; }
    }
    public class StatusExstatusAPC
    {
        public StatusExstatusAPCChannel[] Channel { get; set; }
    }
    public class StatusExstatusInletEPC
    {
        public int FlowActual { get; set; }
        public double PressureActual { get; set; }
        public int SP_Actual { get; set; }
    }
    public class StatusExstatusAPCChannel
    {
        public double Actual { get; set; }
    }
    public class MethodSupplementsignalTimeEvents
    {
        public List<SignalTimeTableRow> Events { get; set; }
    }
}
