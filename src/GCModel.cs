/*
 * Models the gas chromatograph's injector layout and decides whether a stored method still fits
 * the instrument. GetInjectorInfo builds a list of inject locations from the present front and
 * back injectors, the gas sampling valves found in Valves and an optional mini sample station. For
 * method checks, RehydrateContext deserializes a method from XML and resizes its aux heater and
 * detector arrays to the instrument's counts. CheckMethodConsistency then runs a fixed sequence of
 * per-component checkers, each appending to one shared report, and grades the total count as None,
 * Minor or Major against the CantChange threshold. Static helpers build sample column tags, APC
 * modules and random runtime events, and a workbench subclass narrows its reports to the sampler.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.GC7890.DataHelper;
using Agilent.RapidControl.DataInterfaces;


namespace Agilent.Analytical.GC7890.GCModel
{
    /// <summary>
    /// Provides the injector information of the GC and a method for checking consistency
    /// between the GC configuration held in a method and the GC's own configuration.
    /// </summary>

    public partial class GasChromatograph : GCComponent, IDisposable
    {
        /// <summary>
        /// Static, so one value is shared by every instance. CheckMethodConsistency overwrites it
        /// on every call, either with None or with the value of the MethodResolution setting.
        /// </summary>
        public static EUseMethod IgnoreConfigDiffs = EUseMethod.AllItems;

        /// <summary>
        /// Acceptable results from running the consistency check below.
        /// </summary>
        public enum EInconsistency{
            /// <summary>
            /// Ordered by severity. CheckMethodConsistency yields None when no item differs, Minor
            /// for totals below CantChange, and Major at or above CantChange or when the check
            /// cannot complete.
            /// </summary>
            None = 0,
            Minor = 1,
            Major = 2
        }//enum

        /// <summary>
        /// Bit flags: Everything (31) is the sum 1+2+4+8+16 of the five items, while AllItems (-1)
        /// has every bit set, so it also covers any bit outside those five.
        /// </summary>
        [Flags]
        public enum EUseMethod
        {
            ALS = 1,
            Columns = 2,
            Gases = 4,
            Oven = 8,
            Valves = 16,
            Everything = 31,
            AllItems = -1,
            None = 0
        }

        #region Constants
        /// <summary>
        /// Threshold on the inconsistency count: totals at or above it grade as Major.
        /// CheckMethodConsistency reloads it from the MR setting, defaulting to 10000, on every
        /// call, so the initial value here only holds until the first check.
        /// </summary>
        internal static int CantChange = 10000;
        /// <summary>
        /// One trace source shared by all instances. At Verbose every event level passes the source
        /// switch, so listener filters decide what gets written.
        /// </summary>
        public static TraceSource tsGC = new TraceSource("GC7890:", SourceLevels.Verbose);
        internal enum SpecialMethodType
        {
            SLEEP, WAKE, CONDITIONING, MSVENT
        }

        /// <summary>
        /// Shared generator used by MakeEvent, so successive events continue one random sequence.
        /// </summary>
        static Random s_random = new Random();
        public static int maxPersistentRuntimeEvents = 50;
        public static int maxVolatileRuntimeEvents = 500;

        /// <summary>
        /// Two newlines in a row, which leave one empty line between blocks of text.
        /// </summary>
        private static readonly string blankLine = string.Concat(Environment.NewLine, Environment.NewLine);

        #endregion

        #region Static Helpers

        /// <summary>
        /// With hasTag false the column's tag is cleared and nothing else changes. Otherwise a new
        /// EEPROM tag is built with fixed identification values, and its diameter, film thickness
        /// and length are copied from the column info.
        /// </summary>
        public static void SetupColumnTag(GC_ColumnInfo info, bool hasTag)
        {
            // The tag is annoying to create in code, so do it here...
             if (!hasTag)
            {
                info.Tag = null;
                return;
            }
            info.Tag = new ColumnEEPROM();
            info.Tag.Properties = new ColumnEEPROMProperties();
            // Must be set before the tag's MaxTemp below, which is derived from it: 350 - 50 gives
            // a tag maximum of 300.
            info.ColumnMaxTemp = 350;
            info.Tag.Properties.Diameter = info.NominalDiameter;
            info.Tag.Properties.EEPROM_Rev = 0;
            info.Tag.Properties.FilmThickness = info.FilmThickness;
            info.Tag.Properties.IDNo = "12345678";
            info.Tag.Properties.Length = info.NominalLength;
            info.Tag.Properties.Manufacturer = 1;
            info.Tag.Properties.MaxTemp = info.ColumnMaxTemp - 50.0;
            info.Tag.Properties.MfgDate = 0;
            info.Tag.Properties.MinTemp = 0.0;
            info.Tag.Properties.PartNo = "ABC";
            info.Tag.Properties.PhaseAbbrev = "ECTO";
            info.Tag.Properties.TesterId = 0u;
            info.Tag.Properties.Type = 1;
        }

        /// <summary>
        /// Packs four characters into one uint, with the first character in the top byte. For
        /// "ABCD" the codes 0x41, 0x42, 0x43 and 0x44 give 0x41424344. Each character is cast to
        /// byte, so only its low eight bits are kept.
        /// </summary>
        public static uint EncodeCounterID(string mnemonic)
        {
            // Any length other than four is rejected, so the four shifts always fill exactly 32
            // bits.
            if (mnemonic.Length != 4)
            {
                throw new ArgumentOutOfRangeException("mnemonic", "Only 4-character mnemonics are allowed");
            }
            return
                (((uint)((byte)(mnemonic[0]))) << 24) +
                (((uint)((byte)(mnemonic[1]))) << 16) +
                (((uint)((byte)(mnemonic[2]))) << 8) +
                (((uint)((byte)(mnemonic[3]))));
            }

        #endregion

        #region Injector Setup

        /// <summary>
        /// Always creates the fixed info, three channel entries and three pressure methods, so
        /// callers get fully populated arrays whether or not the module exists. isPresent only
        /// decides ConfiguredForGC and whether those entries receive values.
        /// </summary>
        private static void CreateAPCModule(
            bool isPresent,
            out PoP_DeviceInfo apcFixed,
            out APCInfoType apcVar,
            out AuxPressureMethod[] apcMth) 
        {

            apcFixed = new PoP_DeviceInfo();
            apcFixed.TypeID = DeviceTypeID.auxPressureController;
            apcFixed.ConfiguredForGC = isPresent;

            apcVar = new APCInfoType();
            // Exactly three channels, indexed 0 to 2, matched one-to-one with the three pressure
            // methods below.
            apcVar.Channel = new ChannelType[3];
            apcVar.Channel[0] = new ChannelType();
            apcVar.Channel[1] = new ChannelType();
            apcVar.Channel[2] = new ChannelType();
            
            apcMth = new AuxPressureMethod[3];
            apcMth[0] = new AuxPressureMethod();
            apcMth[1] = new AuxPressureMethod();
            apcMth[2] = new AuxPressureMethod();
            
            // When the module is absent, channels and methods stay as freshly constructed objects
            // with no gas, name or pressure ramp.
            if (isPresent)
            {
                apcVar.Channel[0].Gas = GasID.Helium;
                apcVar.Channel[0].Name = "apcA";
                apcVar.Channel[1].Gas = GasID.Helium;
                apcVar.Channel[1].Name = "apcB";
                apcVar.Channel[2].Gas = GasID.Helium;
                apcVar.Channel[2].Name = "apcC";
                
                // Each of the three channels determines readiness and gets its own pressure value
                // passed to MakeRampControl: 100000, 101000 and 102000.
                apcMth[0].DeterminesReadiness = true;
                apcMth[0].Pressure = MakeRampControl(100000, 0, OnOffState.on, null);
                apcMth[1].DeterminesReadiness = true;
                apcMth[1].Pressure = MakeRampControl(101000, 0, OnOffState.on, null);
                apcMth[2].DeterminesReadiness = true;
                apcMth[2].Pressure = MakeRampControl(102000, 0, OnOffState.on, null);
            }
        }

        /// <summary>
        /// Builds one runtime event at the given run time with a randomly chosen type, position and
        /// value. Random.Next excludes its upper bound, so Next(0, 11) gives 0 to 10, and only 10
        /// reaches the default detector case.
        /// </summary>
        private static WS7890.Client.RuntimeEvent MakeEvent(double time)
        {
             WS7890.Client.RuntimeEvent e = new WS7890.Client.RuntimeEvent();
             e.RunTime = time;

             int eventKind = s_random.Next(0, 11);
             switch (eventKind)
             {
                 case 0: // Valve
                     e.Type = EventType.Valve;
                     e.Position = s_random.Next(1, 3);
                     e.Value = s_random.Next(0, 14);
                     break;
                 case 1: // Clock Clamp
                     e.Type = EventType.ClockClamp;
                     e.Position = s_random.Next(1, 3);
                     e.Value = s_random.Next(0, 4);
                     break;
                 case 2: // Apc Run Mode
                     e.Type = EventType.ApcRunMode;
                     e.Position = s_random.Next(1, 3);
                     e.Value = s_random.Next(0, 2);
                     break;
                 case 3: // Pressure 
                     e.Type = EventType.Pressure;
                     e.Position = s_random.Next(0, 2);
                     // NextDouble lies in [0, 1). It is rounded to four places, then one is added
                     // and the sum is multiplied by 50, so values run from 50 up to 100 (rounding
                     // can reach 1.0). For 0.12345: rounding gives 0.1235, then 1.1235 × 50 =
                     // 56.175.
                     e.Value = (Math.Round(s_random.NextDouble(), 4) + 1) * 50;
                     break;
                 case 4: // Flow A Split
                     e.Type = EventType.FlowASplit;
                     e.Position = s_random.Next(0, 3);
                     e.Value = Math.Round(s_random.NextDouble(), 4);
                     break;
                 case 5: // Cryogenic flow A
                     e.Type = EventType.CryoFlowA;
                     e.Position = s_random.Next(0, 3);
                     e.Value = Math.Round(s_random.NextDouble(), 4);
                     break;
                 case 6: // Flow B Split
                     e.Type = EventType.FlowBSplit;
                     e.Position = s_random.Next(0, 3);
                     e.Value = s_random.Next(0, 2);
                     break;
                 case 7: // Cryogenic flow B
                     e.Type = EventType.CryoFlowB;
                     e.Position = s_random.Next(0, 3);
                     e.Value = Math.Round(s_random.NextDouble(), 4);
                     break;
                 case 8: // Migen Split
                     e.Type = EventType.MigenSplit;
                     e.Position = s_random.Next(0, 2);
                     e.Value = Math.Round(s_random.NextDouble(), 4);
                     break;
                 case 9: // Add Event for oven Temps
                     e.Type = EventType.OvenTemp;
                     e.Position = 0;  // oven only at position 0
                     // Next(1, 33) yields 1 to 32.
                     e.Value = s_random.Next(1, 33);
                     break;
                 default: // Detector Run Mode
                     e.Type = EventType.DetectorRunMode;
                     // Next(1, 9) yields positions 1 to 8.
                     e.Position = s_random.Next(1, 9);
                     e.Value = s_random.Next(0, 2);
                     break;
             }

            return e;
        }
        /// <summary>
        /// Appends the number to the InjectorPosition_Valve prefix with no separator, so valve 3
        /// gives that prefix followed by "3".
        /// </summary>
        public static string InjectorPosition_ValveN(int valveNumber)
        {
            return ((string.Format("{0}{1}", InjectorPosition_Valve, valveNumber)));
        }

        /// <summary>
        /// Parses whatever follows the first InjectorID_Valve.Length characters. Any failure, such
        /// as a null or too-short id or non-numeric text, is swallowed and yields 0, so 0 means no
        /// valve number could be read.
        /// </summary>
        public static int InjectorValveNumber(string valveId)
        {
            try
            {
                return int.Parse(valveId.Substring(InjectorID_Valve.Length));
            }
            catch (Exception ) { }
            return 0;
        }

        #region Injectors
        /// <summary>
        /// Fills InjectorInfo with up to three inject locations: GC injectors at index 0, GC valves
        /// at index 1 and, when configured, the mini sample station appended last. Errors are
        /// traced and swallowed, so the caller may receive a partly built object, or null if
        /// construction itself failed.
        /// </summary>
        public void GetInjectorInfo(out IRCInjectorInfo InjectorInfo)
        {
            tsGC.TraceEvent(TraceEventType.Information, 1, "Utility.GetInjectorInfo");

            // Assigned first so the out parameter holds null if the helper constructor throws.
            InjectorInfo = null;
            try
            {
                #region build injector info
                InjectorInfo = new InjectorInfoHelper();

                // GC Injectors
                InjectorInfo.InjectLocation = new IRCInjectLocationType[2];
                // The injector location is created with an empty description array, so it exists
                // even when no injector is present.
                InjectorInfo.InjectLocation[0] = new InjectLocationTypeHelper
                {
                    Name = u18N.GC_Injector,
                    LocationID = InjectorID_Injector,
                    AllInjectorsName = u18N.DUAL,
                    MultiInjectSupport = true,
                    InjectorDescriptions = new IRCInjectorDescription[0]
                };

                //number of Available Injectors
                int numInjector = 0;
                // A null sampler configuration leaves the injector location with its empty
                // description array.
                Agilent.Analytical.WS7890.Client.ALSInfo injectors = SamplerConfiguration;
                if (injectors != null)
                {
                    if (injectors.FrontInjector.Present == true) numInjector++;
                    if (injectors.BackInjector.Present == true) numInjector++;
                    // The description array is sized to the number of present injectors, so it has
                    // no empty slots.
                    if (numInjector > 0)
                    {
                        InjectorInfo.InjectLocation[0].InjectorDescriptions = new IRCInjectorDescription[numInjector];

                        if (injectors.FrontInjector.Present == true)
                        {
                            tsGC.TraceInformation("GetInjectorInfo: Front Injector installed, add to InjectorInfo!");

                            InjectorInfo.InjectLocation[0].InjectorDescriptions[0] = new InjectorDescriptionHelper
                            {
                                ID = InjectorPosition_Front,
                                Name = u18N.FRONT
                            };
                        }
                        if (injectors.BackInjector.Present == true)
                        {
                            tsGC.TraceInformation("GetInjectorInfo: Back Injector installed, add to InjectorInfo!");

                            // numInjector - 1 puts the back injector at index 1 when both
                            // injectors are present and at index 0 when it is the only one.
                            InjectorInfo.InjectLocation[0].InjectorDescriptions[numInjector - 1] = new InjectorDescriptionHelper
                            {
                                ID = InjectorPosition_Back,
                                Name = u18N.BACK
                            };
                        }
                    }
                }

                // GC Valves
                InjectorInfo.InjectLocation[1] = new InjectLocationTypeHelper
                {
                    Name = u18N.GC_Valve,
                    LocationID = InjectorID_Valve,
                    AllInjectorsName = u18N.BOTH,
                    MultiInjectSupport = true,
                    InjectorDescriptions = new IRCInjectorDescription[0]
                };

                // List of Gas Sampling Valves
                List<int> lstValves = GetGasSamplingValves();
                tsGC.TraceEvent(TraceEventType.Verbose, 1, "There are {0} GSVs in the list", lstValves.Count);

                // Each gas sampling valve, in list order, becomes one description whose ID and
                // display name both carry the valve's one-based number.
                if ((lstValves != null) && ( lstValves.Count > 0 ) )
                {
                    InjectorInfo.InjectLocation[1].InjectorDescriptions = new IRCInjectorDescription[lstValves.Count];
                    for (int i = 0; i < lstValves.Count; i++)
                    {
                        tsGC.TraceEvent(TraceEventType.Verbose, 1, "Setting up Valve {{{0}}} as a GSV Injection Source", lstValves[i]);
                        InjectorInfo.InjectLocation[1].InjectorDescriptions[i] = new InjectorDescriptionHelper
                        {
                            ID = InjectorPosition_ValveN(lstValves[i]),
                            Name = u18N.VALVE + " " + System.Convert.ToString(lstValves[i])
                        };
                    }
                }

                // MiniSample Station
                if((MSS != null) && (MSS.FixConfig != null))
                {
                    // Grows the array by one. The existing locations are copied into a larger
                    // temporary array, the MSS location is written into its new last slot, and the
                    // whole temporary array is then copied into a fresh array on InjectorInfo.
                    int injectLocationCount = InjectorInfo.InjectLocation.Length;
                    tsGC.TraceEvent(TraceEventType.Information, 1, "Adding MSS injection infor");
                    IRCInjectorInfo preInjectorInfo = new InjectorInfoHelper();
                    preInjectorInfo.InjectLocation = new IRCInjectLocationType[injectLocationCount + 1];
                    Array.Copy(InjectorInfo.InjectLocation, preInjectorInfo.InjectLocation, injectLocationCount);
                    
                    preInjectorInfo.InjectLocation[injectLocationCount] = new InjectLocationTypeHelper
                    {
                        // add this to support MSS pre injection, vial num should < 256 here.
                        Name = u18N.MiniSampleStation,
                        LocationID = InjectorID_MSS,
                        AllInjectorsName = u18N.BOTH,
                        MultiInjectSupport = true,
                        InjectorDescriptions = new IRCInjectorDescription[1]
                    };
                    
                    // The single MSS description reuses InjectorID_MSS as its ID.
                    preInjectorInfo.InjectLocation[injectLocationCount].InjectorDescriptions[0] = new InjectorDescriptionHelper
                    {
                        ID = InjectorID_MSS,
                        Name = u18N.FRONT
                    };

                    InjectorInfo.InjectLocation = new IRCInjectLocationType[injectLocationCount + 1];
                    Array.Copy(preInjectorInfo.InjectLocation, InjectorInfo.InjectLocation, injectLocationCount + 1);
                    tsGC.TraceEvent(TraceEventType.Information, 1, "Adding MSS injection infor finished");
                }
  
                // Traces each final location's ID so the assembled layout is visible in the log.
                for (int i = 0; i < InjectorInfo.InjectLocation.Length; i++)
                {
                    tsGC.TraceEvent(TraceEventType.Verbose, 1, "InjectorInfo {0}.{1}", i, InjectorInfo.InjectLocation[i].LocationID);
                }

                #endregion
            }
            catch (Exception ex)
            {
                tsGC.TraceEvent(TraceEventType.Error, 1, "IRCProcessIFInjector.GetInjectorInfo Error: {{{0}}}", ex.Message);
            }
        }

        /// <summary>
        /// Returns the one-based numbers of valves whose type is gas sampling, in the order they
        /// appear in Valves. Valve Id is zero-based, so Id 2 is reported as valve 3. Null entries
        /// are skipped and a null Valves gives an empty list. Exceptions are traced and leave
        /// whatever was gathered so far.
        /// </summary>
        private List<int> GetGasSamplingValves()
        {
            List<int> lstValves = new List<int>();
            try
            {
                if (Valves != null)
                {
                    for (int i = 0; i < Valves.Length; i++)
                    {
                        if ((Valves[i] != null) &&
                            (Valves[i].Type == ValveType.gasSampling))
                        {
                            lstValves.Add((Valves[i].Id + 1));
                            tsGC.TraceEvent(TraceEventType.Information, 1, "Valve {0} is a Gas Sampling Valve", (Valves[i].Id + 1));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                tsGC.TraceEvent(TraceEventType.Error, 1, "IsGSVConfigured Error: " + ex.Message);
            }
            return lstValves;
        }
        #endregion

        #endregion

        #region Dispose
        /// <summary>
        /// The parts hold a reference back to this object, so a few extra steps are needed when destroying this object.
        /// </summary>
        public void Dispose()
        {
            // Each part's back-reference is cleared before the list is emptied and dropped. A
            // second call finds m_parts null and does nothing.
            if (m_parts != null)
            {
                foreach (GCComponent part in m_parts)
                {
                    if (part != null) part.theGC = null;
                }
                m_parts.Clear();
                m_parts = null;
            }
        }
        #endregion

        #region Method / SuperMethod Resolution
        /// <summary>
        /// Returns null when the target configuration lacks its fixed or variable half, when the
        /// XML does not yield a context with a method and both configuration halves, or when any
        /// step throws. Otherwise it returns the deserialized context after resizing its per-slot
        /// arrays to match the instrument.
        /// </summary>
        public static GCContextualMethod RehydrateContext(string xmlMethodSettings, GC_Configuration gcConfiguration)
        {
            try
            {
                if ((gcConfiguration == null) ||
                    (gcConfiguration.Fixed == null) ||
                    (gcConfiguration.Variable == null))
                {
                    return null;
                }

                // Deserialized through Utility.GetFromXml. A context missing its method or either
                // configuration half is treated like a failed parse.
                GCContextualMethod context = Utility.GetFromXml<GCContextualMethod>(xmlMethodSettings);

                if ((context == null) ||
                    (context.method == null) ||
                    (context.configuration == null) ||
                    (context.configuration.GCConfiguration == null) ||
                    (context.configuration.GCConfiguration.Fixed == null) ||
                    (context.configuration.GCConfiguration.Variable == null))
                {
                    return null;
                }

                // Expand (pad) or truncate the method's arrays to the sizes in place
                if (gcConfiguration != null && gcConfiguration.Fixed != null)
                {
                    // The aux heater size comes from Utility.ArraySize, while the detector resize
                    // runs only when the instrument lists a detector array.
                    FixAuxHeaterArrays(context, Utility.ArraySize(gcConfiguration.Fixed.AuxHeater));
                    if (gcConfiguration.Fixed.Detector != null)
                    {
                        FixDetectorArrays(context, gcConfiguration.Fixed.Detector.Length);
                    }
                }

                return context;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Resizes three arrays to the same newSize, so an index refers to the same heater in the
        /// method's fixed configuration, in its variable configuration and in the method's aux
        /// thermal zones.
        /// </summary>
        private static void FixAuxHeaterArrays(GCContextualMethod context, int newSize)
        {
            context.configuration.GCConfiguration.Fixed.AuxHeater =
                Utility.ResizeArray(context.configuration.GCConfiguration.Fixed.AuxHeater, newSize);
            context.configuration.GCConfiguration.Variable.AuxHeater =
                Utility.ResizeArray(context.configuration.GCConfiguration.Variable.AuxHeater, newSize);

            context.method.GC.AuxThermalZone = Utility.ResizeArray(context.method.GC.AuxThermalZone, newSize);
        }

        /// <summary>
        /// Works like FixAuxHeaterArrays, applied to the detector arrays of both configuration
        /// halves and of the method.
        /// </summary>
        private static void FixDetectorArrays(GCContextualMethod context, int newSize)
        {
            context.configuration.GCConfiguration.Fixed.Detector =
                Utility.ResizeArray(context.configuration.GCConfiguration.Fixed.Detector, newSize);
            context.configuration.GCConfiguration.Variable.Detector =
                Utility.ResizeArray(context.configuration.GCConfiguration.Variable.Detector, newSize);

            context.method.GC.Detector = Utility.ResizeArray(context.method.GC.Detector, newSize);
        }

        /// <summary>
        /// Only when the PromptForIsConsistentMethod setting is true, a Yes/No/Cancel dialog lets
        /// the user override the grade. Yes forces None, No forces Major, and Cancel, which is also
        /// what closing the dialog returns, keeps the grade as found. With the setting off the
        /// grade passes through unchanged.
        /// </summary>
        private static GasChromatograph.EInconsistency AskAboutConsistentMethod(EInconsistency isConsistent)
        {
            if (true == Utility.GetMyConfigSetting<bool>("PromptForIsConsistentMethod", false))
            {
                switch (MessageBox.Show(
                    "The Method Inconsistencies were found to be: " + isConsistent.ToString() + Environment.NewLine
                    + Environment.NewLine + "Click one of the buttons below:" + Environment.NewLine
                    + "    YES to set return value of IsConsistentMethod to OK," + Environment.NewLine
                    + "    NO to set return value of IsConsistentMethod to NOT," + Environment.NewLine
                    + "    CANCEL to use the as found " + isConsistent.ToString(),
                    "IsConsistentMethod Test", MessageBoxButtons.YesNoCancel))
                {
                    case DialogResult.Yes:
                        return EInconsistency.None;
                    case DialogResult.No:
                        return EInconsistency.Major;
                    case DialogResult.Cancel:
                        break;
                }
            }
            return isConsistent;
        }

        /// <summary>
        /// Checks an already built context, then passes the grade through AskAboutConsistentMethod,
        /// so this overload can show the override dialog. suppressMinor is forwarded as
        /// ignoredConfigDiffs.
        /// </summary>
        public static EInconsistency IsConsistentMethod(Agilent.Analytical.WS7890.Client.GCContextualMethod superMethod, GC_Configuration gcConfiguration, ref string DifferenceReport, bool suppressMinor = false)
        {
            return AskAboutConsistentMethod(CheckMethodConsistency(superMethod, gcConfiguration, ref DifferenceReport, suppressMinor));
        }

        /// <summary>
        /// Deserializes and resizes the method through RehydrateContext, then checks it without the
        /// override dialog. If rehydration returns null, the check reports Major.
        /// </summary>
        public static EInconsistency IsConsistentMethod(string xmlMethodSettings, GC_Configuration gcConfiguration, ref string DifferenceReport, bool suppressMinor = false)
        {
            return CheckMethodConsistency(
                RehydrateContext(xmlMethodSettings, gcConfiguration),
                gcConfiguration,
                ref DifferenceReport, suppressMinor);
        }

        /// <summary>
        /// Runs thirteen component checks in order; each adds its count of differences and appends
        /// lines to one shared report, and the total is then graded. The report is written to
        /// DifferenceReport in the finally block, so it is set on every exit, including the early
        /// return for a null method.
        /// </summary>
        public static EInconsistency CheckMethodConsistency(GCContextualMethod superMethod, GC_Configuration gcConfiguration, ref string DifferenceReport, bool ignoredConfigDiffs = false)
        {
            tsGC.TraceEvent(TraceEventType.Information, 1, "GCModel.GasChromatograph.CheckMethodConsistency");
            int inconsistencies = 0;
            int missingEquipment = 0;
            StringBuilder difference = new StringBuilder();
            // Starts at Major, so any exception that escapes before the grade is decided still
            // returns Major.
            EInconsistency result = EInconsistency.Major;

            // Reloaded on every call and stored in the shared static field.
            CantChange = Utility.GetConfigSetting<int>("MR", 10000);
            try
            {
                if (superMethod == null)
                {
                    tsGC.TraceEvent(TraceEventType.Information, 1, "...IsConsistentMethod major inconsistency - not all objects available for the check");
                    difference.AppendLine(u18N.METHOD_CONSISTENCY_CHECK_DISALLOWED);
                    return EInconsistency.Major;
                }

                string dialogMessage;
                // Debug aid: with ShowConsistencyCheck on, the configuration comparison from
                // Utility.AreEqual is shown in a dialog before the checks run. An empty result is
                // shown as a note that nothing differs.
                if(Utility.GetConfigSetting<bool>("ShowConsistencyCheck", false))
                { 
                    Utility.AreEqual(superMethod.configuration.GCConfiguration, gcConfiguration, out dialogMessage);
                    if (dialogMessage.Length <= 0)
                    {
                        dialogMessage = "(No Differences.)";
                    }
                    MessageBox.Show(dialogMessage, @"[DEBUG] Configuration Consistency Check");
                }

                // The null-conditional chain makes a missing ALS or injector count as not present
                // instead of throwing.
                bool importIsFront = superMethod.configuration.GCConfiguration.Fixed.ALS?.FrontInjector?.Present == true;
                bool importIsBack = superMethod.configuration.GCConfiguration.Fixed.ALS?.BackInjector?.Present == true;
                bool agentIsFront = gcConfiguration.Fixed.ALS?.FrontInjector?.Present == true;
                bool agentIsBack = gcConfiguration.Fixed.ALS?.BackInjector?.Present == true;

                GC_ConfigurationFixed methConfigF = superMethod.configuration.GCConfiguration.Fixed;
                VariableConfiguration methConfigV = superMethod.configuration.GCConfiguration.Variable;

                GC_ConfigurationFixed gcConfigF = gcConfiguration.Fixed;
                VariableConfiguration gcConfigV = gcConfiguration.Variable;

                // When ignoredConfigDiffs is true the shared field becomes None. Otherwise it
                // comes from the MethodResolution setting, defaulting to AllItems.
                IgnoreConfigDiffs = ignoredConfigDiffs ? EUseMethod.None : (EUseMethod)Utility.GetConfigSetting<int>("MethodResolution", (int)EUseMethod.AllItems);

                // item starts at -1 and is incremented before the switch, so the loop visits cases
                // 0 to 12 once each. Case 13 reaches default, which sets item back to -1 and ends
                // the loop.
                int item = -1;

                do
                {
                    item = item + 1;
                    // Each checker runs in its own try, so a checker that throws adds a single
                    // inconsistency and a report line, and the remaining checkers still run.
                    try
                    {
                        switch (item)
                        {
                            case 0:
                                inconsistencies += AlsComponent.CheckConsistency(
                                    methConfigF, methConfigV, gcConfigF, gcConfigV, difference);
                                missingEquipment += inconsistencies;
                                break;

                            case 1: inconsistencies += GCInlet.CheckConsistency(
                                methConfigF, methConfigV, gcConfigF, gcConfigV, difference);
                                break;

                            case 2: inconsistencies += GCDetector.CheckConsistency(
                                methConfigF, methConfigV, gcConfigF, gcConfigV, difference);
                                break;

                            case 3: inconsistencies += GCOven.CheckConsistency(
                                methConfigF, methConfigV, gcConfigF, gcConfigV, difference);
                                break;

                            case 4: inconsistencies += GCColumn.CheckConsistency(
                                methConfigF, methConfigV, gcConfigF, gcConfigV, difference);
                                break;

                            case 5: inconsistencies += AuxHeater.CheckConsistency(
                                methConfigF, methConfigV, gcConfigF, gcConfigV, difference);
                                break;

                            case 6: inconsistencies += GCApcInlet.CheckConsistency(
                                methConfigF, methConfigV, gcConfigF, gcConfigV, difference);
                                break;

                            case 7: inconsistencies += GCPcmInlet.CheckConsistency(
                                methConfigF, methConfigV, gcConfigF, gcConfigV, difference);
                                break;

                            case 8: inconsistencies += GCValve.CheckConsistency(
                                methConfigF, methConfigV, gcConfigF, gcConfigV, difference);
                                break;

                            case 9: inconsistencies += QQQEpc.CheckConsistency(
                                methConfigF, methConfigV, gcConfigF, gcConfigV, difference);
                                break;

                            // Calls this class's own CheckConsistency, which covers the valve box.
                            case 10: inconsistencies += CheckConsistency(
                                methConfigF, methConfigV, gcConfigF, gcConfigV, difference);
                                break;

                            case 11:
                                // The maximum oven temperature check runs only when the model
                                // number is 6890 or 6850. On other models this case adds nothing.
                                if (Utility.IsGCModelNumber(Utility.GC78SeriesModelNumber.GC6890)
                                    || Utility.IsGCModelNumber(Utility.GC78SeriesModelNumber.GC6850))
                                {
                                    inconsistencies += GCOven.CheckMaxOvenTempConsistency(
                                        superMethod.method.GC.Oven.Setpoints.Temperature, gcConfigV, difference);
                                }
                                break;

                            case 12: inconsistencies += MINISampleStation.CheckConsistency(
                                methConfigF, methConfigV, gcConfigF, gcConfigV, difference);
                                break;

                            default:
                                item = -1;
                                break;
                        }
                    }
                    catch (Exception itemException)
                    {
                        // The report line is the stack trace text up to its first '(', followed by
                        // a colon and the exception message.
                        difference.Append(itemException.StackTrace.Remove(itemException.StackTrace.IndexOf('(')));
                        difference.Append(": ");
                        difference.AppendLine(itemException.Message);
                        inconsistencies++;
                    }
                }
                while (item >= 0);

                if (inconsistencies > 0)
                {
                    // The header pieces are inserted at position 0 in reverse order. The report
                    // then reads: the inconsistent-items title, a blank line, the column header
                    // for item, method and GC, a line break, and then the accumulated difference
                    // lines.
                    difference.Insert(0, Environment.NewLine);
                    difference.Insert(0, String.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, u18N.ITEM, u18N.METHOD, u18N.GC, null));
                    difference.Insert(0, Environment.NewLine);
                    difference.Insert(0, u18N.INCONSISTENT_ITEMS + Environment.NewLine);

                    // With the default CantChange of 10000, a total of 3 grades as Minor; only a
                    // total of 10000 or more grades as Major.
                    if (inconsistencies >= CantChange)
                    {
                        result = EInconsistency.Major;
                    }
                    else
                    {
                        result = EInconsistency.Minor;
                    }
                }
                else
                {
                    tsGC.TraceEvent(TraceEventType.Information, 1, "...IsConsistentMethod return true, all checks passed successfully");
                    result = EInconsistency.None;
                }
            }
            catch (Exception ex)
            {
                // Errors outside the per-item catches are traced here, and the result keeps
                // whatever value was last assigned.
                tsGC.TraceEvent(TraceEventType.Error, Thread.CurrentThread.ManagedThreadId, "Error in IRCProcessIFMethodResolution.IsConsistentMethod - return false: {" + ex.Message + "}");
            }
            finally
            {
                DifferenceReport = difference.ToString();
            }
            return result;
        }

        #region Value Valve Box Consistency

        /// <summary>
        /// Valve box entry in the shared check sequence: it wraps CheckValveBoxConsistency and
        /// returns that count, which case 10 adds to the total.
        /// </summary>
        public static int CheckConsistency(
            GC_ConfigurationFixed methConfigF,
            VariableConfiguration methConfigV,
            GC_ConfigurationFixed gcConfigF,
            VariableConfiguration gcConfigV,
            StringBuilder report)
        {
            int inconsistencies = 0;

            inconsistencies += CheckValveBoxConsistency(methConfigF, methConfigV, gcConfigF, gcConfigV, report);

            return inconsistencies;
        }
        #endregion
        #endregion
    }


    /// <summary>
    /// A version of GasChromatograph for the WorkBench version of GC7890A
    /// </summary>
    public class WBChromatograph : GasChromatograph
    {
        /// <summary>
        /// Passes the context to the base constructor unchanged.
        /// </summary>
        public WBChromatograph(GCContextualMethod context) : base(context)
        {
        }

        /// <summary>
        /// Writes the model name and the firmware manufacturing, boot loader and application
        /// revisions from the context's fixed configuration, then a blank line. It appends the
        /// sampler's configuration only when ALS exists.
        /// </summary>
        public override string GCConfigurationParameters()
        {
            StringBuilder report = new StringBuilder();
            report.AppendLine(Utility.GC78SeriesModelNumber.GC7890.ToString());
            report.AppendLine(Format_One_Param(u18N.CR_Version, ContextualMethod.configuration.GCConfiguration.Fixed.FWRevision.Manufacturing, null));
            report.AppendLine(Format_One_Param(u18N.CR_BootLoader, ContextualMethod.configuration.GCConfiguration.Fixed.FWRevision.BootLoader, null));
            report.AppendLine(Format_One_Param(u18N.CR_Application, ContextualMethod.configuration.GCConfiguration.Fixed.FWRevision.GCApplication, null));
            report.AppendLine();

            if (ALS != null) SBAccumulate(report, ALS.GCConfigurationParameters());
            return report.ToString();
        }

        /// <summary>
        /// Reports only the sampler's workbench parameters. With no ALS the result is empty, and an
        /// exception is traced as a warning and returns whatever text was gathered so far.
        /// </summary>
        public override string ReportParameters()
        {
            StringBuilder report = new StringBuilder();
            try
            {
                if (ALS != null)
                {
                    SBAccumulate(report, ALS.ReportWorkbenchParameters());
                }
            }
            catch (Exception ex)
            {
                tsGC.TraceEvent(TraceEventType.Warning, 1, ex.ToString());
            }
            return report.ToString();
        }
    }
}
