using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using Agilent.Analytical.WS7890.Client;

namespace Agilent.Analytical.GC7890.GCModel
{
    /// <summary>
    /// The state part of the GC model: the part collections, the constructor, the look-ups of parts
    /// by connection or zone, ramp evaluation over time, the zone heater table and the firmware
    /// revision check.
    /// </summary>
    public partial class GasChromatograph
    {
        #region Injector ids
        /// <summary>Location id of the GC injectors (front and back sampler towers).</summary>
        public const string InjectorID_Injector = "Injector";
        /// <summary>Location id of the mini sample station; also its single injector position id.</summary>
        public const string InjectorID_MSS = "MSS";
        /// <summary>Location id of the gas sampling valves. Same length as InjectorPosition_Valve,
        /// so InjectorValveNumber can strip it from a position id.</summary>
        public const string InjectorID_Valve = "Valve";
        /// <summary>Position id of the back injector.</summary>
        public const string InjectorPosition_Back = "Back";
        /// <summary>Position id of the front injector.</summary>
        public const string InjectorPosition_Front = "Front";
        /// <summary>Prefix of a valve position id; the valve number follows it, e.g. "Valve3".</summary>
        public const string InjectorPosition_Valve = "Valve";
        #endregion

        #region Limits
        /// <summary>Highest oven temperature the hardware allows, degC.</summary>
        private const double c_ultimateOvenMaxTemperature = 450.0;
        /// <summary>Lowest oven temperature without cryogenic cooling, degC.</summary>
        private const double c_ovenMinTemperature = 0.0;
        /// <summary>Lowest oven temperature with liquid nitrogen cooling, degC.</summary>
        private const double c_ovenMinTemperatureN2Cryo = -80.0;
        /// <summary>Lowest oven temperature with carbon dioxide cooling, degC.</summary>
        private const double c_ovenMinTemperatureCO2Cryo = -40.0;
        #endregion

        #region Fields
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

        private PressureUnitsEnum m_pressureUnits;
        private double m_outletPressure;
        /// <summary>Zone heater table: the thermal zone at each heater index.</summary>
        private List<ThermalZoneID> m_zoneHeaterZones;
        /// <summary>Zone heater table: the display name at each heater index.</summary>
        private string[] m_zoneHeaterNames;
        /// <summary>Firmware revision parsed from the GC application revision text.</summary>
        private int m_fwMajor;
        private int m_fwMinor;
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the model from a configuration and method contract: every configured device
        /// becomes its part, then the method settings are imported. A null context, or one without
        /// a configuration, gives an empty model.
        /// </summary>
        public GasChromatograph(GCContextualMethod context)
            : base(0, u18N.GC)
        {
            m_parts = new List<GCComponent>();
            m_inlets = new Dictionary<int, GCInlet>();
            m_detectors = new Dictionary<int, GCDetector>();
            m_APCs = new Dictionary<int, GCApcInlet>();
            m_PCMs = new Dictionary<int, GCPcmInlet>();
            m_auxHs = new Dictionary<int, AuxHeater>();
            m_valves = new Dictionary<int, GCValve>();
            m_Ltms = new Dictionary<int, GCLtm>();
            m_outletPressure = 0.0;
            AvailableSignalEvents = new SignalEventItem[0];
            ResetZoneHeaters();

            Build(context);
        }
        #endregion

        #region Properties
        /// <summary>The configuration and method contract the model was built or imported from.</summary>
        public GCContextualMethod ContextualMethod
        {
            get { return m_context; }
        }

        /// <summary>The columns part, or null when the configuration has no columns.</summary>
        public GCColumn GCColumns
        {
            get { return m_columns; }
        }

        /// <summary>The sampler part, or null when no sampler is configured.</summary>
        public AlsComponent ALS
        {
            get { return m_Als; }
        }

        /// <summary>The mini sample station part, or null when none is configured.</summary>
        public MINISampleStation MSS
        {
            get { return m_Mss; }
        }

        /// <summary>The configured inlets in position order (front first).</summary>
        public GCInlet[] Inlets
        {
            get { return m_inlets.OrderBy(kv => kv.Key).Select(kv => kv.Value).ToArray(); }
        }

        /// <summary>The configured valves in position order.</summary>
        public GCValve[] Valves
        {
            get { return m_valves.OrderBy(kv => kv.Key).Select(kv => kv.Value).ToArray(); }
        }

        /// <summary>Whether the instrument keyboard is locked.</summary>
        public bool KeyboardLocked
        {
            get { return m_keyboardLocked; }
            set { m_keyboardLocked = value; }
        }

        /// <summary>Whether a manual run start skips the prep run.</summary>
        public bool NoPrepOnManual
        {
            get { return m_NoPrepOnManual; }
            set { m_NoPrepOnManual = value; }
        }

        /// <summary>The pressure units of the configuration (Variable.PressureUnits).</summary>
        public PressureUnitsEnum PressureUnits
        {
            get { return m_pressureUnits; }
            set { m_pressureUnits = value; }
        }

        /// <summary>The pressure units as display text.</summary>
        public string DisplayPressureUnit
        {
            get { return m_pressureUnits.ToString(); }
        }

        /// <summary>The instrument serial number from the connection settings, empty when unknown.</summary>
        public string GCSerialNumber
        {
            get
            {
                if (m_context == null || m_context.configuration == null ||
                    m_context.configuration.ConnectionSettings == null ||
                    m_context.configuration.ConnectionSettings.SerialNumber == null)
                {
                    return string.Empty;
                }
                return m_context.configuration.ConnectionSettings.SerialNumber;
            }
        }

        /// <summary>The modulation valve settings of the method, or null.</summary>
        public GCxGCValveMethod GCxGCValve
        {
            get { return m_GCxGCValve; }
        }

        /// <summary>
        /// The method's time program: the oven temperature ramp, whose length is the run time.
        /// Null when there is no oven method; setting it without an oven method does nothing.
        /// </summary>
        public RampControl MethodProgram
        {
            get
            {
                OvenMethod method = (m_oven == null) ? null : m_oven.Parameters;
                return (method == null || method.Setpoints == null) ? null : method.Setpoints.Temperature;
            }
            set
            {
                OvenMethod method = (m_oven == null) ? null : m_oven.Parameters;
                if (method != null && method.Setpoints != null)
                {
                    method.Setpoints.Temperature = value;
                }
            }
        }

        /// <summary>
        /// Pressure at an outlet open to the atmosphere, in raw gauge units (0 is atmospheric).
        /// </summary>
        public double OutletPressure
        {
            get { return m_outletPressure; }
            set { m_outletPressure = value; }
        }

        /// <summary>
        /// The configured maximum oven temperature; when none is configured, the hardware limit.
        /// </summary>
        public double OvenMaxTemperature
        {
            get
            {
                double configured = ConfiguredOvenMaxTemperature();
                return (configured > 0) ? configured : UltimateMaxOvenMaxTemperature();
            }
        }

        /// <summary>
        /// The lowest oven temperature: lower with cryogenic cooling configured (nitrogen below
        /// carbon dioxide), otherwise the uncooled limit.
        /// </summary>
        public double OvenMinTemperature
        {
            get
            {
                GC_ConfigurationFixed fixedConfig = FixedConfiguration;
                if (fixedConfig == null)
                {
                    return c_ovenMinTemperature;
                }
                CryoTypeID cryo = fixedConfig.CryoType;
                if (cryo == CryoTypeID.LN2 || cryo == CryoTypeID.N2O)
                {
                    return c_ovenMinTemperatureN2Cryo;
                }
                if (cryo == CryoTypeID.CO2 || cryo == CryoTypeID.Co2 ||
                    cryo == CryoTypeID.CT_LiquidCO2 || cryo == CryoTypeID.CT_Combo)
                {
                    return c_ovenMinTemperatureCO2Cryo;
                }
                return c_ovenMinTemperature;
            }
        }

        /// <summary>The post-run hold time of the method, minutes.</summary>
        public double PostRunTime
        {
            get { return m_postRunTime; }
        }

        /// <summary>The run time events, persistent first, then volatile; null when there are none.</summary>
        public RuntimeEvent[] RunEvents
        {
            get { return m_runtimeEvents; }
        }

        /// <summary>The sampler configuration of the contract, or null.</summary>
        public ALSInfo SamplerConfiguration
        {
            get { return AlsComponent.FixedAlsConfig(m_context); }
        }

        /// <summary>
        /// Display names of the zone heaters, indexed by zone heater index (see ZoneHeaterIndex).
        /// Index 0 is the oven.
        /// </summary>
        public string[] ZoneHeaterNames
        {
            get { return m_zoneHeaterNames; }
        }

        /// <summary>
        /// The signal events the configured detectors offer; empty when no detector offers any.
        /// </summary>
        public SignalEventItem[] AvailableSignalEvents { get; private set; }

        /// <summary>The fixed configuration of the contract, or null.</summary>
        private GC_ConfigurationFixed FixedConfiguration
        {
            get
            {
                if (m_context == null || m_context.configuration == null ||
                    m_context.configuration.GCConfiguration == null)
                {
                    return null;
                }
                return m_context.configuration.GCConfiguration.Fixed;
            }
        }
        #endregion

        #region Part look-up
        /// <summary>The detector at a position (0 front, 1 back, 2 aux), or null.</summary>
        public GCDetector DetectorAt(int position)
        {
            GCDetector detector = null;
            m_detectors.TryGetValue(position, out detector);
            return detector;
        }

        /// <summary>
        /// The detector at a pneumatic connection, matched by the detector's own connection id or
        /// by the front, back or aux detector names; null when none is there.
        /// </summary>
        public GCDetector DetectorAt(PneumaticConnectionEnum connection)
        {
            foreach (KeyValuePair<int, GCDetector> kv in m_detectors)
            {
                if (kv.Value != null && !IsNoConnection(connection) && kv.Value.ConnectionId(0) == connection)
                {
                    return kv.Value;
                }
            }
            int position = -1;
            // The other spellings (DestFID71FT, DetectorLeft, ...) share these values.
            if (connection == PneumaticConnectionEnum._FRONT_DET)
            {
                position = 0;
            }
            else if (connection == PneumaticConnectionEnum._BACK_DET)
            {
                position = 1;
            }
            else if (connection == PneumaticConnectionEnum._AUX_DET)
            {
                position = 2;
            }
            return DetectorAt(position);
        }

        /// <summary>The type of the detector at a connection, or DeviceTypeID.NONE when none is there.</summary>
        public DeviceTypeID DetectorTypeId(PneumaticConnectionEnum connection)
        {
            GCDetector detector = DetectorAt(connection);
            return (detector == null) ? DeviceTypeID.NONE : detector.TypeId;
        }

        /// <summary>
        /// The inlet at a pneumatic connection, matched by the inlet's own connection id or by the
        /// front or back inlet names; null when none is there.
        /// </summary>
        public GCInlet InletAt(PneumaticConnectionEnum connection)
        {
            foreach (KeyValuePair<int, GCInlet> kv in m_inlets)
            {
                if (kv.Value != null && !IsNoConnection(connection) && kv.Value.ConnectionId(0) == connection)
                {
                    return kv.Value;
                }
            }
            int position = -1;
            // The other spellings (Inlet1, FP_Inlet, Channel1, ...) share these values.
            if (connection == PneumaticConnectionEnum._FRONT_INJ)
            {
                position = 0;
            }
            else if (connection == PneumaticConnectionEnum._BACK_INJ)
            {
                position = 1;
            }
            GCInlet inlet = null;
            m_inlets.TryGetValue(position, out inlet);
            return inlet;
        }

        /// <summary>
        /// The aux heater of a thermal zone: the heater whose Zone it is, or for the aux zone names
        /// _AUX0.._AUX2 (and Aux1) the heater at that position; null when none is configured.
        /// </summary>
        public AuxHeater Heater(ThermalZoneID zone)
        {
            foreach (KeyValuePair<int, AuxHeater> kv in m_auxHs.OrderBy(entry => entry.Key))
            {
                if (kv.Value != null && kv.Value.Zone == zone)
                {
                    return kv.Value;
                }
            }
            int position = -1;
            if (zone == ThermalZoneID._AUX0) // Aux1 shares this value
            {
                position = 0;
            }
            else if (zone == ThermalZoneID._AUX1)
            {
                position = 1;
            }
            else if (zone == ThermalZoneID._AUX2)
            {
                position = 2;
            }
            AuxHeater heater = null;
            m_auxHs.TryGetValue(position, out heater);
            return heater;
        }

        /// <summary>The LTM part whose configured heater is the zone, or null.</summary>
        private GCLtm LtmAtZone(ThermalZoneID zone)
        {
            foreach (KeyValuePair<int, GCLtm> kv in m_Ltms.OrderBy(entry => entry.Key))
            {
                if (kv.Value != null && kv.Value.ConfigLtm != null && kv.Value.ConfigLtm.HeaterID == zone)
                {
                    return kv.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// The LTM temperature program of the first column heated by the zone that carries one
        /// (as GCColumn reads it for columns on the valve zones), or null.
        /// </summary>
        private RampControl ColumnLtmRampAtZone(ThermalZoneID zone)
        {
            if (m_columns == null || m_columns.ColumnConfiguration == null || m_columns.ColumnMethod == null)
            {
                return null;
            }
            GC_ColumnInfo[] infos = m_columns.ColumnConfiguration;
            ColumnMethod[] methods = m_columns.ColumnMethod;
            for (int i = 0; i < infos.Length && i < methods.Length; ++i)
            {
                if (infos[i] != null && infos[i].HeaterID == zone &&
                    methods[i] != null && methods[i].LTM != null && methods[i].LTM.Temperature != null)
                {
                    return methods[i].LTM.Temperature;
                }
            }
            return null;
        }

        /// <summary>True for the connection values that stand for no connection, which parts
        /// without a pneumatic connection also report.</summary>
        private static bool IsNoConnection(PneumaticConnectionEnum connection)
        {
            return connection == PneumaticConnectionEnum.UnAvailable ||
                connection == PneumaticConnectionEnum.Invalid ||
                connection == PneumaticConnectionEnum.Undefined ||
                connection == PneumaticConnectionEnum.Unknown ||
                connection == PneumaticConnectionEnum.Unused ||
                connection == PneumaticConnectionEnum.None;
        }

        private static bool IsOvenZone(ThermalZoneID zone)
        {
            return zone == ThermalZoneID.Oven || zone == ThermalZoneID.OVEN;
        }
        #endregion

        #region Ramps and temperatures
        /// <summary>
        /// The value of a ramp at a time in minutes from the start of the run (initial value,
        /// holds and rates as Utility.RampValue evaluates them). A null ramp gives 0.
        /// </summary>
        public double RampValueAt(RampControl ramp, double time)
        {
            if (ramp == null)
            {
                return 0.0;
            }
            return Utility.RampValue(ramp, time);
        }

        /// <summary>
        /// The value of a method setpoint ramp at a time in minutes, following the run: during the
        /// post-run period (after RunTime(), up to PostRunTime long) the ramp's post-run value
        /// applies, otherwise its programmed value. A null ramp gives 0.
        /// </summary>
        public double ValueAt(RampControl ramp, double time)
        {
            if (ramp == null)
            {
                return 0.0;
            }
            if (m_postRunTime > 0)
            {
                double runTime = RunTime();
                if (runTime > 0 && time > runTime && time <= runTime + m_postRunTime)
                {
                    return ramp.PostRunValue;
                }
            }
            return RampValueAt(ramp, time);
        }

        /// <summary>
        /// The run time of the method in minutes: the oven program's total time (capped as
        /// GCOven.RunTime caps it), or 0 without an oven.
        /// </summary>
        public double RunTime()
        {
            return (m_oven == null) ? 0.0 : m_oven.RunTime();
        }

        /// <summary>
        /// The temperature of a thermal zone at a time in minutes: the oven program for the oven,
        /// the aux heater or LTM program for their zones, else the LTM program of a column heated
        /// by the zone. A zone with none of these is taken to sit in the oven.
        /// </summary>
        public double HeaterTemperature(double time, ThermalZoneID zone)
        {
            if (!IsOvenZone(zone))
            {
                AuxHeater heater = Heater(zone);
                if (heater != null)
                {
                    return heater.TempAt(time);
                }
                GCLtm ltm = LtmAtZone(zone);
                if (ltm != null)
                {
                    return ltm.TempAt(time);
                }
                RampControl columnLtm = ColumnLtmRampAtZone(zone);
                if (columnLtm != null)
                {
                    return RampValueAt(columnLtm, time);
                }
            }
            return (m_oven == null) ? 0.0 : m_oven.TempAt(time);
        }

        /// <summary>
        /// The highest oven maximum temperature the hardware allows (never below the configured
        /// maximum).
        /// </summary>
        public double UltimateMaxOvenMaxTemperature()
        {
            return Math.Max(c_ultimateOvenMaxTemperature, ConfiguredOvenMaxTemperature());
        }

        /// <summary>The oven maximum of the configuration, or 0 when there is none.</summary>
        private double ConfiguredOvenMaxTemperature()
        {
            if (m_context == null || m_context.configuration == null ||
                m_context.configuration.GCConfiguration == null ||
                m_context.configuration.GCConfiguration.Variable == null ||
                m_context.configuration.GCConfiguration.Variable.Oven == null)
            {
                return 0.0;
            }
            return m_context.configuration.GCConfiguration.Variable.Oven.MaximumTemperature;
        }
        #endregion

        #region Zone heaters
        /// <summary>Zone heater table with the oven alone.</summary>
        private void ResetZoneHeaters()
        {
            m_zoneHeaterZones = new List<ThermalZoneID> { ThermalZoneID.Oven };
            m_zoneHeaterNames = new string[] { u18N.OVEN };
        }

        /// <summary>
        /// Builds the zone heater table: index 0 the oven, then each configured aux heater, then
        /// each LTM column, then any other zone the configured columns or their segments are
        /// heated by (named by GCLists.TAuxName), so every configured heater id has an index.
        /// </summary>
        public void SetupZoneHeaters(GCContextualMethod context)
        {
            List<ThermalZoneID> zones = new List<ThermalZoneID> { ThermalZoneID.Oven };
            List<string> names = new List<string> { u18N.OVEN };

            foreach (KeyValuePair<int, AuxHeater> kv in m_auxHs.OrderBy(entry => entry.Key))
            {
                if (kv.Value != null && !zones.Contains(kv.Value.Zone))
                {
                    zones.Add(kv.Value.Zone);
                    names.Add(kv.Value.Name);
                }
            }
            foreach (KeyValuePair<int, GCLtm> kv in m_Ltms.OrderBy(entry => entry.Key))
            {
                if (kv.Value != null && kv.Value.ConfigLtm != null && !zones.Contains(kv.Value.ConfigLtm.HeaterID))
                {
                    zones.Add(kv.Value.ConfigLtm.HeaterID);
                    names.Add(kv.Value.Name);
                }
            }
            m_zoneHeaterZones = zones;
            m_zoneHeaterNames = names.ToArray();

            GC_ColumnInfo[] columns = null;
            if (context != null && context.configuration != null &&
                context.configuration.GCConfiguration != null &&
                context.configuration.GCConfiguration.Variable != null)
            {
                columns = context.configuration.GCConfiguration.Variable.Column;
            }
            if (columns == null)
            {
                return;
            }
            foreach (GC_ColumnInfo column in columns)
            {
                if (column == null)
                {
                    continue;
                }
                AddZoneHeater(zones, names, column.HeaterID);
                if (column.InSegment != null) AddZoneHeater(zones, names, column.InSegment.HeaterID);
                if (column.OutSegment != null) AddZoneHeater(zones, names, column.OutSegment.HeaterID);
                if (column.Segment2 != null) AddZoneHeater(zones, names, column.Segment2.HeaterID);
            }
            m_zoneHeaterNames = names.ToArray();
        }

        /// <summary>Adds a zone the table cannot resolve yet, named by its display text.</summary>
        private void AddZoneHeater(List<ThermalZoneID> zones, List<string> names, ThermalZoneID zone)
        {
            if (FindZoneHeater(zone) >= 0)
            {
                return;
            }
            string name;
            try
            {
                name = GCLists.TAuxName.Display(zone);
            }
            catch (Exception)
            {
                name = null;
            }
            zones.Add(zone);
            names.Add(string.IsNullOrEmpty(name) ? zone.ToString() : name);
        }

        /// <summary>
        /// The table index of a zone: its own entry, else the entry of the aux heater or LTM that
        /// serves it; -1 when none.
        /// </summary>
        private int FindZoneHeater(ThermalZoneID zone)
        {
            if (IsOvenZone(zone))
            {
                return 0;
            }
            int index = m_zoneHeaterZones.IndexOf(zone);
            if (index >= 0)
            {
                return index;
            }
            AuxHeater heater = Heater(zone);
            if (heater != null)
            {
                index = m_zoneHeaterZones.IndexOf(heater.Zone);
                if (index >= 0)
                {
                    return index;
                }
            }
            GCLtm ltm = LtmAtZone(zone);
            if (ltm != null && ltm.ConfigLtm != null)
            {
                return m_zoneHeaterZones.IndexOf(ltm.ConfigLtm.HeaterID);
            }
            return -1;
        }

        /// <summary>
        /// The zone heater index (into ZoneHeaterNames) of a thermal zone; 0 (the oven) for a zone
        /// the table does not know.
        /// </summary>
        public int ZoneHeaterIndex(ThermalZoneID zone)
        {
            return Math.Max(0, FindZoneHeater(zone));
        }

        /// <summary>
        /// The thermal zone (as its number) at a zone heater index; the oven for an index outside
        /// the table. The inverse of ZoneHeaterIndex(ThermalZoneID).
        /// </summary>
        public int ZoneHeaterIndex(int index)
        {
            if (index < 0 || index >= m_zoneHeaterZones.Count)
            {
                return (int)ThermalZoneID.Oven;
            }
            return (int)m_zoneHeaterZones[index];
        }
        #endregion

        #region Firmware revision
        /// <summary>
        /// Reads the GC application firmware revision (Fixed.FWRevision.GCApplication), e.g.
        /// "A.01.09" or "B.02.01.005": leading non-numeric fields (the family letter) are skipped,
        /// the next two numbers are the major and minor revision (1.9 and 2.1 here). Missing or
        /// unreadable text gives 0.0.
        /// </summary>
        public void ParseFWRevision()
        {
            m_fwMajor = 0;
            m_fwMinor = 0;

            GC_ConfigurationFixed fixedConfig = FixedConfiguration;
            string text = (fixedConfig == null || fixedConfig.FWRevision == null) ? null : fixedConfig.FWRevision.GCApplication;
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            List<int> numbers = new List<int>();
            foreach (string field in text.Split('.'))
            {
                int value;
                if (TryParseLeadingNumber(field, out value))
                {
                    numbers.Add(value);
                    if (numbers.Count == 2)
                    {
                        break;
                    }
                }
                else if (numbers.Count > 0)
                {
                    break;
                }
            }
            if (numbers.Count > 0) m_fwMajor = numbers[0];
            if (numbers.Count > 1) m_fwMinor = numbers[1];
            tsGC.TraceEvent(TraceEventType.Verbose, 1, "GC firmware {0} read as revision {1}.{2}", text, m_fwMajor, m_fwMinor);
        }

        /// <summary>Parses the digits a field starts with (after blanks), e.g. "005" or "01a".</summary>
        private static bool TryParseLeadingNumber(string field, out int value)
        {
            string trimmed = field.Trim();
            int n = 0;
            while (n < trimmed.Length && char.IsDigit(trimmed[n]))
            {
                ++n;
            }
            return int.TryParse(trimmed.Substring(0, n), NumberStyles.None, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// True when the GC firmware revision (see ParseFWRevision) is major.minor or later,
        /// e.g. 1.99 and 2.1 are at least 1.9.
        /// </summary>
        public bool IsFwAtLeastRev(int major, int minor)
        {
            return (m_fwMajor > major) || (m_fwMajor == major && m_fwMinor >= minor);
        }
        #endregion

        #region Signal events
        /// <summary>
        /// Display text of a signal event (a SignalEvents value or its number): the text of the
        /// matching available event, otherwise the standard label of the event.
        /// </summary>
        public string SignalEventDisplay(object signalEvent)
        {
            if (signalEvent == null)
            {
                return string.Empty;
            }
            SignalEvents id;
            if (signalEvent is SignalEvents)
            {
                id = (SignalEvents)signalEvent;
            }
            else
            {
                try
                {
                    id = (SignalEvents)Convert.ToInt32(signalEvent, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    return signalEvent.ToString();
                }
            }
            if (AvailableSignalEvents != null)
            {
                foreach (SignalEventItem item in AvailableSignalEvents)
                {
                    if (item != null && item.EventId == id)
                    {
                        return item.ModuleDisplay;
                    }
                }
            }
            return new SignalEventItem(id).ModuleDisplay;
        }
        #endregion

        #region Consistency
        /// <summary>
        /// Valve box check of the method consistency: a valve box, or one of its two heaters,
        /// present on one side only cannot be changed from software, so each such difference
        /// adds CantChange and a report line under a valve box heading.
        /// </summary>
        public static int CheckValveBoxConsistency(GC_ConfigurationFixed methConfigF, VariableConfiguration methConfigV,
            GC_ConfigurationFixed gcConfigF, VariableConfiguration gcConfigV, StringBuilder report)
        {
            int inconsistencies = 0;
            StringBuilder sb = new StringBuilder();

            GC_ConfigurationFixedValveBox methBox = (methConfigF == null) ? null : methConfigF.ValveBox;
            GC_ConfigurationFixedValveBox gcBox = (gcConfigF == null) ? null : gcConfigF.ValveBox;
            bool methPresent = methBox != null && methBox.ConfiguredForGC;
            bool gcPresent = gcBox != null && gcBox.ConfiguredForGC;

            if (methPresent != gcPresent)
            {
                tsGC.TraceEvent(TraceEventType.Information, 1, "...CheckValveBoxConsistency, Valve Box ConfiguredForGC not consistent");
                sb.AppendLine(string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, u18N.PRESENT,
                    methPresent ? u18N.YES : u18N.NO,
                    gcPresent ? u18N.YES : u18N.NO,
                    null));
                inconsistencies += CantChange;
            }
            else if (methPresent)
            {
                for (int i = 0; i < 2; ++i)
                {
                    bool methHeater = IsValveBoxHeaterConfigured(methBox, i);
                    bool gcHeater = IsValveBoxHeaterConfigured(gcBox, i);
                    if (methHeater != gcHeater)
                    {
                        tsGC.TraceEvent(TraceEventType.Information, 1, "...CheckValveBoxConsistency, Valve Box Heater ConfiguredForGC not consistent");
                        sb.AppendLine(string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS,
                            u18N.HEATER + " " + (i + 1).ToString() + " " + u18N.PRESENT,
                            methHeater ? u18N.YES : u18N.NO,
                            gcHeater ? u18N.YES : u18N.NO,
                            null));
                        inconsistencies += CantChange;
                    }
                }
            }

            if (inconsistencies > 0)
            {
                sb.Insert(0, u18N.VALVE_BOX + Environment.NewLine);
                report.AppendLine(sb.ToString());
            }
            return inconsistencies;
        }

        private static bool IsValveBoxHeaterConfigured(GC_ConfigurationFixedValveBox box, int index)
        {
            return box != null && box.Heater != null && index < box.Heater.Length &&
                box.Heater[index] != null && box.Heater[index].ConfiguredForGC;
        }
        #endregion
    }
}
