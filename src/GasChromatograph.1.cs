using System.Text;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.UIShared;
using Agilent.RapidControl.DataInterfaces;

namespace Agilent.Analytical.GC7890.GCModel
{
    public partial class GasChromatograph
    {
        public const string InjectorID_Injector = "InjectorID_Injector";
        public const string InjectorID_MSS = "InjectorID_MSS";
        public const string InjectorID_Valve = "InjectorID_Valve";
        public const string InjectorPosition_Back = "InjectorPosition_Back";
        public const string InjectorPosition_Front = "InjectorPosition_Front";
        public const string InjectorPosition_Valve = "InjectorPosition_Valve";
        private AlsComponent m_Als;
        private Dictionary<int, GCApcInlet> m_APCs;
        private bool m_autoPrepRun;
        private Dictionary<int, AuxHeater> m_auxHs;
        private GCColumn m_columns;
        private GCContextualMethod m_context;
        private GCCounter m_counter;
        private CryoFocusMethod m_cryoFocus;
        private Dictionary<int, GCDetector> m_detectors;
        private GCxGCValveMethod m_GCxGCValve;
        private Dictionary<int, GCInlet> m_inlets;
        private bool m_keyboardLocked;
        private Dictionary<int, GCLtm> m_Ltms;
        private MINISampleStation m_Mss;
        private bool m_NoPrepOnManual;
        private GCOven m_oven;
        private List<GCComponent> m_parts;
        private Dictionary<int, GCPcmInlet> m_PCMs;
        private double m_postRunTime;
        private QQQEpc m_qqq;
        private RuntimeEvent[] m_runtimeEvents;
        private List<GTreeNode<SignalSourceInfo>> m_signalsTree;
        private ValveBoxMethod m_valveBox;
        private Dictionary<int, GCValve> m_valves;
        public AlsComponent ALS { get { throw new System.NotImplementedException(); } set { } }
        public SignalEventItem[] AvailableSignalEvents { get { throw new System.NotImplementedException(); } set { } }
        public GCContextualMethod ContextualMethod { get { throw new System.NotImplementedException(); } set { } }
        public string DisplayPressureUnit { get { throw new System.NotImplementedException(); } set { } }
        public GCColumn GCColumns { get { throw new System.NotImplementedException(); } set { } }
        public string GCSerialNumber { get { throw new System.NotImplementedException(); } set { } }
        public GCxGCValveMethod GCxGCValve { get { throw new System.NotImplementedException(); } set { } }
        public GCInlet[] Inlets { get { throw new System.NotImplementedException(); } set { } }
        public bool KeyboardLocked { get { throw new System.NotImplementedException(); } set { } }
        public object MethodProgram { get { throw new System.NotImplementedException(); } set { } }
        public MINISampleStation MSS { get { throw new System.NotImplementedException(); } set { } }
        public bool NoPrepOnManual { get { throw new System.NotImplementedException(); } set { } }
        public double OutletPressure { get { throw new System.NotImplementedException(); } set { } }
        public double OvenMaxTemperature { get { throw new System.NotImplementedException(); } set { } }
        public double OvenMinTemperature { get { throw new System.NotImplementedException(); } set { } }
        public double PostRunTime { get { throw new System.NotImplementedException(); } set { } }
        public PressureUnitsEnum PressureUnits { get { throw new System.NotImplementedException(); } set { } }
        public RuntimeEvent[] RunEvents { get { throw new System.NotImplementedException(); } set { } }
        public ALSInfo SamplerConfiguration { get { throw new System.NotImplementedException(); } set { } }
        public GCValve[] Valves { get { throw new System.NotImplementedException(); } set { } }
        public string[] ZoneHeaterNames { get { throw new System.NotImplementedException(); } set { } }
        public static int CheckValveBoxConsistency(GC_ConfigurationFixed p0, VariableConfiguration p1, GC_ConfigurationFixed p2, VariableConfiguration p3, StringBuilder p4) { throw new System.NotImplementedException(); }
        public GCDetector DetectorAt(PneumaticConnectionEnum p0) { throw new System.NotImplementedException(); }
        public GCDetector DetectorAt(int p0) { throw new System.NotImplementedException(); }
        public DeviceTypeID DetectorTypeId(PneumaticConnectionEnum p0) { throw new System.NotImplementedException(); }
        public AuxHeater Heater(ThermalZoneID p0) { throw new System.NotImplementedException(); }
        public double HeaterTemperature(double p0, ThermalZoneID p1) { throw new System.NotImplementedException(); }
        public GCInlet InletAt(PneumaticConnectionEnum p0) { throw new System.NotImplementedException(); }
        public bool IsFwAtLeastRev(int p0, int p1) { throw new System.NotImplementedException(); }
        public void ParseFWRevision() { throw new System.NotImplementedException(); }
        public double RampValueAt(RampControl p0, double p1) { throw new System.NotImplementedException(); }
        public double RunTime() { throw new System.NotImplementedException(); }
        public void SetupZoneHeaters(GCContextualMethod p0) { throw new System.NotImplementedException(); }
        public string SignalEventDisplay(object p0) { throw new System.NotImplementedException(); }
        public double UltimateMaxOvenMaxTemperature() { throw new System.NotImplementedException(); }
        public double ValueAt(RampControl p0, double p1) { throw new System.NotImplementedException(); }
        public int ZoneHeaterIndex(int p0) { throw new System.NotImplementedException(); }
        public int ZoneHeaterIndex(ThermalZoneID p0) { throw new System.NotImplementedException(); }
        public GasChromatograph(GCContextualMethod context) { }
    }
}
