/*
 * Turns enum values from the web-service client contract into display text for reports, signal
 * trees and dialogs. Each nested static class holds one dictionary for one enum and exposes a
 * Display method, and every Display call goes through the shared generic Lookup. On the first
 * call, Lookup builds the table by calling the class's private Build method and stores it back
 * into that class's field through a ref parameter; after that it only reads the table. Texts are
 * u18N constants, literal strings, or the two joined together. AOSignals takes its texts from
 * SignalModuleIds, so its first call also builds that table; no other call order is needed.
 */
using System;
using System.Collections.Generic;
using Agilent.Analytical.WS7890.Client;

namespace Agilent.Analytical.GC7890.GCModel
{
    /// <summary>
    /// Display texts for the contract enums shown in reports, signal trees and dialogs.
    /// Each nested class turns one enum into text; a value without an entry shows its name.
    /// </summary>
    /// <remarks>
    /// Several enum names can share one value, so the tables are filled with the indexer: a later
    /// entry for the same value replaces an earlier one. Within each group the first-named
    /// spelling comes last, so its text is the one kept. The tables are built on first use.
    /// </remarks>
    public static class GCLists
    {
        /// <summary>
        /// The detector gas streams.
        /// </summary>
        public enum DetectorFlows
        {
            /// <summary>
            /// The values are fixed at 0, 1 and 2. DetectorFlowIds has a table entry for each of
            /// these three, so none of them falls back to its name.
            /// </summary>
            Fuel = 0,
            Makeup = 1,
            Utility = 2,
        }

        /// <summary>
        /// Off and On texts, indexed 0 and 1.
        /// </summary>
        public static string[] OffOn
        {
            // Each read returns a new two-element array, with the Off text at index 0 and the On
            // text at index 1. A caller can change its copy without affecting other callers. Code
            // can index it with a 0/1 flag, for example OffOn[1] for a state that is on.
            get { return new string[] { u18N.OFF, u18N.ON }; }
        }

        /// <summary>
        /// Names of the signals an analog output can carry, indexed by the value of an analog
        /// output run time event.
        /// </summary>
        public static string[] AOSignals()
        {
            // A new array is built on every call, with eight entries at indices 0 to 7. The order
            // of the entries is the whole contract: index 0 is the front detector, index 6 is
            // Det1MinusDet2 and index 7 is Det3MinusDet4. Reordering or inserting entries changes
            // which signal name every index shows. The first call also builds the SignalModuleIds
            // table.
            return new string[]
            {
                SignalModuleIds.Display(SignalSourceModuleID.FrontDetector),
                SignalModuleIds.Display(SignalSourceModuleID.BackDetector),
                SignalModuleIds.Display(SignalSourceModuleID.Aux1Detector),
                SignalModuleIds.Display(SignalSourceModuleID.Aux2Detector),
                SignalModuleIds.Display(SignalSourceModuleID.ColumnComp1),
                SignalModuleIds.Display(SignalSourceModuleID.ColumnComp2),
                SignalModuleIds.Display(SignalSourceModuleID.Det1MinusDet2),
                SignalModuleIds.Display(SignalSourceModuleID.Det3MinusDet4),
            };
        }

        /// <summary>
        /// Looks a value up in a table, building the table on first use; a value without an entry
        /// gives its name.
        /// </summary>
        private static string Lookup<T>(ref Dictionary<T, string> table, Func<Dictionary<T, string>> build, T value)
        {
            // The table field starts out null and is only set here. This null check is what makes
            // each table get built on first use rather than when the class loads.
            if (table == null)
            {
                // Because table is passed by ref, this assignment writes the new dictionary into
                // the calling class's own static field. As a result, the next Display call of that
                // class finds the table already built and skips Build.
                table = build();
            }
            // Needed as the out target of TryGetValue.
            string text;
            // If the value has no entry, its enum ToString is returned. For a defined value that
            // is a member name; for a value with no member name it is the number as digits. When
            // several names share one value, ToString can return any one of them. For example, a
            // NumberOfStops value other than TWO shows its member name, because that table has
            // only the TWO entry.
            return table.TryGetValue(value, out text) ? text : value.ToString();
        }

        /// <summary>Carrier and detector gases.</summary>
        public static class GasIds
        {
            /// <summary>
            /// This field is null until the first Display call of this class, then holds the gas
            /// table for the rest of the process. Each nested class has its own field like this, so
            /// building one table never builds another.
            /// </summary>
            private static Dictionary<GasID, string> m_table;

            /// <summary>Display text of a gas.</summary>
            public static string Display(GasID id)
            {
                // Passes Build as a delegate, so the table is only built when Lookup finds the
                // field still null.
                return Lookup(ref m_table, Build, id);
            }

            /// <summary>
            /// Build returns a new dictionary each time it runs. Its only caller is this class's
            /// Display, through Lookup. Every assignment uses the indexer, so when two names share
            /// a value the later line decides the text, and a duplicate never throws the way
            /// Dictionary.Add would.
            /// </summary>
            private static Dictionary<GasID, string> Build()
            {
                Dictionary<GasID, string> t = new Dictionary<GasID, string>();
                // The none and unknown spellings are paired: GASNONE and None both get the NONE
                // text, and unknown and Unknown both get the UNKNOWN text. Whatever their values
                // are, the result is the same.
                t[GasID.GASNONE] = u18N.NONE;
                t[GasID.unknown] = u18N.UNKNOWN;
                t[GasID.Unknown] = u18N.UNKNOWN;
                t[GasID.None] = u18N.NONE;
                // All three helium spellings get the same literal text, so the order of these
                // lines does not matter for them. The same holds for the hydrogen, nitrogen and
                // air groups below.
                t[GasID.HE] = "Helium";
                t[GasID.Gs_Helium] = "Helium";
                t[GasID.Helium] = "Helium";
                t[GasID.H2] = "Hydrogen";
                t[GasID.Gs_Hydrogen] = "Hydrogen";
                t[GasID.Hydrogen] = "Hydrogen";
                t[GasID.N2] = "Nitrogen";
                t[GasID.Gs_Nitrogen] = "Nitrogen";
                t[GasID.Nitrogen] = "Nitrogen";
                t[GasID.AR] = "Argon";
                t[GasID.ArgonMethane] = "Argon/Methane";
                t[GasID.Gs_Air] = "Air";
                t[GasID.Air] = "Air";
                // HP_Helium gets its own text, separate from the plain helium group, so it stays
                // distinguishable in reports.
                t[GasID.HP_Helium] = "High Purity Helium";
                t[GasID.NonAvailable] = "Not Available";
                return t;
            }
        }

        /// <summary>Thermal aux heater types (what an aux zone heats).</summary>
        public static class PositionIds
        {
            /// <summary>
            /// This field is null until the first Display call and then holds the heater-type
            /// table.
            /// </summary>
            private static Dictionary<PositionID, string> m_table;

            /// <summary>Display text of a thermal aux heater type.</summary>
            public static string Display(PositionID id)
            {
                // This goes through the same lazy Lookup path as every other table in this class.
                return Lookup(ref m_table, Build, id);
            }

            private static Dictionary<PositionID, string> Build()
            {
                Dictionary<PositionID, string> t = new Dictionary<PositionID, string>();
                // NONE and None are two spellings that get the same NONE text.
                t[PositionID.NONE] = u18N.NONE;
                t[PositionID.None] = u18N.NONE;
                t[PositionID.THERMAL_AUX_1] = u18N.THERMAL_AUX_1;
                t[PositionID.THERMAL_AUX_2] = u18N.THERMAL_AUX_2;
                // TAUX3 shares its text with THERMAL_AUX_3, the third aux zone, even though its
                // name follows the TAUX pattern.
                t[PositionID.TAUX3] = u18N.THERMAL_AUX_3;
                t[PositionID.TAUX_Aux] = u18N.AUX;
                t[PositionID.AuxTempAux1] = "Aux Temperature 1";
                t[PositionID.LowTempAux1] = "Low Temperature Aux 1";
                t[PositionID.LowTempAux2] = "Low Temperature Aux 2";
                t[PositionID.AED_TRANSFER_LINE] = "AED Transfer Line";
                t[PositionID.MSD_TRANSFER_LINE] = "MSD Transfer Line";
                t[PositionID.IONTRAP_TRANSFER_LINE] = "Ion Trap Transfer Line";
                t[PositionID.NICKEL_CATALYST_TUBE] = "Nickel Catalyst Tube";
                t[PositionID.USER_DEFINED] = "User Defined";
                t[PositionID.GC5975] = "5975 MSD";
                t[PositionID.Riptide] = "Riptide";
                // p8 and p13 have no u18N constant of their own. Their text is the POSITION text
                // followed by a space and the number.
                t[PositionID.p8] = u18N.POSITION + " 8";
                t[PositionID.p13] = u18N.POSITION + " 13";
                // The TAUX_ detector entries are literal abbreviations with a number and letter
                // suffix, so they do not change with u18N.
                t[PositionID.TAUX_FID1A] = "FID 1A";
                t[PositionID.TAUX_FID1B] = "FID 1B";
                t[PositionID.TAUX_FID2A] = "FID 2A";
                t[PositionID.TAUX_FID2B] = "FID 2B";
                t[PositionID.TAUX_MSD1A] = "MSD 1A";
                t[PositionID.TAUX_MSD1B] = "MSD 1B";
                t[PositionID.TAUX_NPD] = "NPD";
                t[PositionID.TAUX_ECD1A] = "ECD 1A";
                t[PositionID.TAUX_ECD2A] = "ECD 2A";
                t[PositionID.TAUX_ECD3A] = "ECD 3A";
                return t;
            }
        }

        /// <summary>Signal source modules (the first part of a signal source).</summary>
        public static class SignalModuleIds
        {
            /// <summary>
            /// This table is shared with AOSignals, so either caller can be the first to build it.
            /// </summary>
            private static Dictionary<SignalSourceModuleID, string> m_table;

            /// <summary>Display text of a signal source module.</summary>
            public static string Display(SignalSourceModuleID id)
            {
                // Display here is also what AOSignals calls for each of its eight entries.
                return Lookup(ref m_table, Build, id);
            }

            private static Dictionary<SignalSourceModuleID, string> Build()
            {
                Dictionary<SignalSourceModuleID, string> t = new Dictionary<SignalSourceModuleID, string>();
                // none and _UNDEFINED read as NONE, while Invalid and Unknown read as UNKNOWN, so
                // a report can tell an unset source from an unrecognised one.
                t[SignalSourceModuleID.none] = u18N.NONE;
                t[SignalSourceModuleID._UNDEFINED] = u18N.NONE;
                t[SignalSourceModuleID.Invalid] = u18N.UNKNOWN;
                t[SignalSourceModuleID.Unknown] = u18N.UNKNOWN;
                // Both no-signal spellings get the same literal text.
                t[SignalSourceModuleID.ssmNoSignalSource] = "No Signal";
                t[SignalSourceModuleID.NoSignal] = "No Signal";
                // These texts are built by joining u18N parts with spaces, so a change to FRONT,
                // BACK or SIGNAL changes every joined label below.
                t[SignalSourceModuleID.Det1Signal] = u18N.FRONT + " " + u18N.SIGNAL;
                // Det1Signal2 and Det2Signal end up with the same text, the front signal with " 2"
                // added, so the two read the same in any report.
                t[SignalSourceModuleID.Det1Signal2] = u18N.FRONT + " " + u18N.SIGNAL + " 2";
                t[SignalSourceModuleID.Det2Signal] = u18N.FRONT + " " + u18N.SIGNAL + " 2";
                // Difference signals put the minuend first. Det1MinusDet2 reads FRONT - BACK
                // SIGNAL, and Det3MinusDet4 on the next matching line reads BACK - FRONT SIGNAL.
                t[SignalSourceModuleID.Det1MinusDet2] = u18N.FRONT + " - " + u18N.BACK + " " + u18N.SIGNAL;
                t[SignalSourceModuleID.Det3Signal] = u18N.BACK + " " + u18N.SIGNAL;
                t[SignalSourceModuleID.Det4Signal] = u18N.BACK + " " + u18N.SIGNAL + " 2";
                t[SignalSourceModuleID.Det3MinusDet4] = u18N.BACK + " - " + u18N.FRONT + " " + u18N.SIGNAL;
                t[SignalSourceModuleID.AuxSignal] = u18N.AUX + " " + u18N.SIGNAL;
                t[SignalSourceModuleID.Aux2Signal] = u18N.AUX + " 2 " + u18N.SIGNAL;
                t[SignalSourceModuleID.FrontDetector] = u18N.FRONT_DETECTOR;
                t[SignalSourceModuleID.BackDetector] = u18N.BACK_DETECTOR;
                // The number goes after the DETECTOR text here, while AuxSignal and Aux2Signal
                // above put it between AUX and SIGNAL.
                t[SignalSourceModuleID.Aux1Detector] = u18N.AUX + " " + u18N.DETECTOR + " 1";
                t[SignalSourceModuleID.Aux2Detector] = u18N.AUX + " " + u18N.DETECTOR + " 2";
                t[SignalSourceModuleID.DET] = u18N.DETECTOR;
                t[SignalSourceModuleID.ECD] = "ECD";
                t[SignalSourceModuleID.FID] = "FID";
                t[SignalSourceModuleID.FIDFID] = "FID/FID";
                t[SignalSourceModuleID.FPD] = "FPD";
                t[SignalSourceModuleID.NCD] = "NCD";
                t[SignalSourceModuleID.NPD] = "NPD";
                t[SignalSourceModuleID.MSD] = "MSD";
                t[SignalSourceModuleID.PDHID] = "PDHID";
                t[SignalSourceModuleID.HND] = "HND";
                t[SignalSourceModuleID.Inlet] = u18N.INLET;
                // Pressure channels combine the location text with PRESSURE, for example
                // FRONT_INLET followed by a space and PRESSURE.
                t[SignalSourceModuleID.InletPressureFront] = u18N.FRONT_INLET + " " + u18N.PRESSURE;
                t[SignalSourceModuleID.InletPressureBack] = u18N.BACK_INLET + " " + u18N.PRESSURE;
                t[SignalSourceModuleID.INLET_FLOW] = u18N.INLET + " " + u18N.FLOW;
                t[SignalSourceModuleID.INLET_FT1] = u18N.INLET + " Flow Sensor 1";
                t[SignalSourceModuleID.INLET_FT2] = u18N.INLET + " Flow Sensor 2";
                t[SignalSourceModuleID.INLET_VT] = u18N.INLET + " Vent";
                t[SignalSourceModuleID.Oven] = u18N.OVEN;
                t[SignalSourceModuleID.Column] = u18N.COLUMN;
                t[SignalSourceModuleID.ColumnComp1] = "Column Comp 1";
                t[SignalSourceModuleID.ColumnComp2] = "Column Comp 2";
                t[SignalSourceModuleID.LTMZoneTemperature] = u18N.LTM + " " + u18N.TEMPERATURE;
                t[SignalSourceModuleID.APCAux1] = u18N.APC + " 1";
                t[SignalSourceModuleID.APCAux2] = u18N.APC + " 2";
                t[SignalSourceModuleID.APCAux3] = u18N.APC + " 3";
                // The three detector PCM sources map in order to the PCMA, PCMB and PCMC texts.
                t[SignalSourceModuleID.ssmDetectorPCM1] = u18N.PCMA;
                t[SignalSourceModuleID.ssmDetectorPCM2] = u18N.PCMB;
                t[SignalSourceModuleID.ssmDetectorPCM3] = u18N.PCMC;
                t[SignalSourceModuleID.THERMAL_AUX_1] = u18N.THERMAL_AUX_1;
                t[SignalSourceModuleID.THERMAL_AUX_2] = u18N.THERMAL_AUX_2;
                t[SignalSourceModuleID.THERMAL_AUX_3] = u18N.THERMAL_AUX_3;
                // The text shows the heater index plus one: _VALVEB0_HEATER0 reads heater 1 and
                // _VALVEB0_HEATER1 reads heater 2.
                t[SignalSourceModuleID._VALVEB0_HEATER0] = u18N.VALVE_BOX + " " + u18N.HEATER + " 1";
                t[SignalSourceModuleID._VALVEB0_HEATER1] = u18N.VALVE_BOX + " " + u18N.HEATER + " 2";
                t[SignalSourceModuleID.Headspace] = "Headspace";
                // The headspace positions are the FRONT or BACK text followed by a literal word.
                t[SignalSourceModuleID._GC_FRONT_HEADSPACE] = u18N.FRONT + " Headspace";
                t[SignalSourceModuleID._GC_BACK_HEADSPACE] = u18N.BACK + " Headspace";
                t[SignalSourceModuleID._GC_HYDROGEN_SENSOR] = u18N.HYDROGEN_SENSOR;
                t[SignalSourceModuleID.TIME] = u18N.TIME;
                t[SignalSourceModuleID.SOLVENTDELAY] = "Solvent Delay";
                return t;
            }
        }

        /// <summary>Number of sample stops of an injector tower.</summary>
        public static class NumberOfStopsIds
        {
            /// <summary>
            /// This field is null until first use. Its table has only one entry.
            /// </summary>
            private static Dictionary<NumberOfStops, string> m_table;

            /// <summary>Display text of a number of sample stops.</summary>
            public static string Display(NumberOfStops id)
            {
                // Only TWO has a text here. Every other NumberOfStops value shows its enum name
                // through the Lookup fallback.
                return Lookup(ref m_table, Build, id);
            }

            private static Dictionary<NumberOfStops, string> Build()
            {
                Dictionary<NumberOfStops, string> t = new Dictionary<NumberOfStops, string>();
                // The text is the bare digit, with no unit.
                t[NumberOfStops.TWO] = "2";
                return t;
            }
        }

        /// <summary>Signal source subsystems (the second part of a signal source).</summary>
        public static class SignalSubSystemIds
        {
            /// <summary>
            /// This field is null until first use and then holds the subsystem table.
            /// </summary>
            private static Dictionary<SignalSourceSubSystemID, string> m_table;

            /// <summary>Display text of a signal source subsystem.</summary>
            public static string Display(SignalSourceSubSystemID id)
            {
                // This is the same Lookup path as the other classes, giving the table text or the
                // subsystem's enum name.
                return Lookup(ref m_table, Build, id);
            }

            private static Dictionary<SignalSourceSubSystemID, string> Build()
            {
                Dictionary<SignalSourceSubSystemID, string> t = new Dictionary<SignalSourceSubSystemID, string>();
                // The three pressure spellings and the two flow spellings each get a single shared
                // text.
                t[SignalSourceSubSystemID.None] = u18N.NONE;
                t[SignalSourceSubSystemID.pressure] = u18N.PRESSURE;
                t[SignalSourceSubSystemID.ssysPressure] = u18N.PRESSURE;
                t[SignalSourceSubSystemID.Pressure] = u18N.PRESSURE;
                t[SignalSourceSubSystemID.ssysFlow] = u18N.FLOW;
                t[SignalSourceSubSystemID.FLOW] = u18N.FLOW;
                t[SignalSourceSubSystemID.PressureControl] = u18N.PRESSURE + " Control";
                t[SignalSourceSubSystemID.FlowControl] = u18N.FLOW + " Control";
                t[SignalSourceSubSystemID.FlowPressureSensor] = u18N.FLOW + "/" + u18N.PRESSURE + " Sensor";
                // Gas1Pressure and Gas1Flow reuse the plain PRESSURE and FLOW texts, so in a label
                // they cannot be told apart from the generic subsystems.
                t[SignalSourceSubSystemID.Gas1Pressure] = u18N.PRESSURE;
                t[SignalSourceSubSystemID.Gas1Flow] = u18N.FLOW;
                t[SignalSourceSubSystemID.Detector1] = u18N.DETECTOR;
                t[SignalSourceSubSystemID.Heater1] = u18N.HEATER;
                t[SignalSourceSubSystemID.HTRWindow] = "Window " + u18N.HEATER;
                t[SignalSourceSubSystemID.AuxillaryTemperatureControl] = u18N.AUX + " " + u18N.TEMPERATURE;
                t[SignalSourceSubSystemID.DeviceHeaterSensor] = u18N.HEATER + " Sensor";
                t[SignalSourceSubSystemID.ECM_Sensor] = "Column Module Sensor";
                t[SignalSourceSubSystemID.QQQ] = u18N.QQQ;
                t[SignalSourceSubSystemID._THERMAL_SYSTEM] = u18N.THERMAL;
                // The text shows the index plus one: _GASLIB0 reads GAS 1 and _GASLIB1 reads GAS
                // 2.
                t[SignalSourceSubSystemID._GASLIB0] = u18N.GAS + " 1";
                t[SignalSourceSubSystemID._GASLIB1] = u18N.GAS + " 2";
                t[SignalSourceSubSystemID._SAFETY] = "Safety";
                return t;
            }
        }

        /// <summary>Signals (the last part of a signal source).</summary>
        public static class SignalIds
        {
            /// <summary>
            /// This field is null until first use and then holds the signal table.
            /// </summary>
            private static Dictionary<SignalSourceSignalID, string> m_table;

            /// <summary>Display text of a signal.</summary>
            public static string Display(SignalSourceSignalID id)
            {
                // An unmapped signal id shows its enum name.
                return Lookup(ref m_table, Build, id);
            }

            private static Dictionary<SignalSourceSignalID, string> Build()
            {
                Dictionary<SignalSourceSignalID, string> t = new Dictionary<SignalSourceSignalID, string>();
                // Temperature and _TEMPERATURE both give the TEMPERATURE text. Only TemperatureC
                // adds a unit.
                t[SignalSourceSignalID.None] = u18N.NONE;
                t[SignalSourceSignalID.Signal1] = u18N.SIGNAL;
                t[SignalSourceSignalID.Temperature] = u18N.TEMPERATURE;
                // The unit goes in parentheses after the word, using the degC text.
                t[SignalSourceSignalID.TemperatureC] = u18N.TEMPERATURE + " (" + u18N.degC + ")";
                // The LTM minimum and maximum texts put a literal word between the LTM and
                // TEMPERATURE texts.
                t[SignalSourceSignalID.LTMMinTemp] = u18N.LTM + " Minimum " + u18N.TEMPERATURE;
                t[SignalSourceSignalID.LTMMaxTemp] = u18N.LTM + " Maximum " + u18N.TEMPERATURE;
                t[SignalSourceSignalID.QQQ_Counts] = "Counts";
                t[SignalSourceSignalID._SETPOINT] = u18N.SETPOINT;
                t[SignalSourceSignalID._CURRENT] = "Current";
                t[SignalSourceSignalID._DRIVE] = "Drive";
                t[SignalSourceSignalID._TEMPERATURE] = u18N.TEMPERATURE;
                t[SignalSourceSignalID._GC_FLOW] = u18N.FLOW;
                t[SignalSourceSignalID._GC_PRESSURE] = u18N.PRESSURE;
                t[SignalSourceSignalID._GC_SST_FLOW] = "Sensor " + u18N.FLOW;
                t[SignalSourceSignalID._SS_VALVE_MODE] = u18N.VALVE + " " + u18N.MODE;
                return t;
            }
        }

        /// <summary>Device types (inlets, detectors, pneumatic modules).</summary>
        public static class DeviceTypeIds
        {
            /// <summary>
            /// This field is null until first use. It holds the largest table here, covering
            /// inlets, pneumatic modules and detectors.
            /// </summary>
            private static Dictionary<DeviceTypeID, string> m_table;

            /// <summary>Display text of a device type.</summary>
            public static string Display(DeviceTypeID id)
            {
                // Device types that have no entry, if any, show their enum names.
                return Lookup(ref m_table, Build, id);
            }

            private static Dictionary<DeviceTypeID, string> Build()
            {
                Dictionary<DeviceTypeID, string> t = new Dictionary<DeviceTypeID, string>();
                // Only Unknown gets the UNKNOWN text. The five none-like spellings, including
                // DT_NO_DETECTOR, all give NONE.
                t[DeviceTypeID.Unknown] = u18N.UNKNOWN;
                t[DeviceTypeID.NONE] = u18N.NONE;
                t[DeviceTypeID.DeviceTypeNull] = u18N.NONE;
                t[DeviceTypeID.DT_None] = u18N.NONE;
                t[DeviceTypeID.DT_NO_DETECTOR] = u18N.NONE;
                t[DeviceTypeID.None] = u18N.NONE;

                // Inlets.
                t[DeviceTypeID.Splitless] = "Split/Splitless";
                // Every spelling in this group gets the same literal text, so the order inside the
                // group only matters if one of these names shares a value with a name that has a
                // different text.
                t[DeviceTypeID.SSInlet] = "Split/Splitless";
                t[DeviceTypeID.DT_SSInlet] = "Split/Splitless";
                t[DeviceTypeID.DT_Split_Splitless] = "Split/Splitless";
                t[DeviceTypeID.SplitSplitless] = "Split/Splitless";
                t[DeviceTypeID.DT_SSInlet_Purged] = "Split/Splitless (Purged)";
                t[DeviceTypeID.Split] = "Split";
                // Split10to1 keeps its split ratio in the text, which sets it apart from the plain
                // Split entry.
                t[DeviceTypeID.Split10to1] = "Split (10:1)";
                t[DeviceTypeID.SSInlet100] = "Split/Splitless 100 psi";
                t[DeviceTypeID.SS100] = "Split/Splitless 100 psi";
                t[DeviceTypeID.SS100_Clean] = "Split/Splitless 100 psi (Clean)";
                t[DeviceTypeID.SSInlet150] = "Split/Splitless 150 psi";
                t[DeviceTypeID.SS150] = "Split/Splitless 150 psi";
                t[DeviceTypeID.ZenSplit] = "Split/Splitless Z";
                t[DeviceTypeID.SSZ] = "Split/Splitless Z";
                // Four PTV spellings, including DT_ColdSplitSplitlesInlet, give the same PTV text.
                // The two PTV 2 spellings are kept apart from them.
                t[DeviceTypeID.ProgramTempVap] = "PTV";
                t[DeviceTypeID.DT_ColdSplitSplitlesInlet] = "PTV";
                t[DeviceTypeID.PTV_GC] = "PTV";
                t[DeviceTypeID.PTV] = "PTV";
                t[DeviceTypeID.ProgramTempVap2] = "PTV 2";
                t[DeviceTypeID.PTV2] = "PTV 2";
                t[DeviceTypeID.ColdOnColumn] = "Cool On-Column";
                t[DeviceTypeID.COC] = "Cool On-Column";
                t[DeviceTypeID.DT_ColdOnColumnInlet] = "Cool On-Column";
                t[DeviceTypeID.CoolOnColumn] = "Cool On-Column";
                t[DeviceTypeID.COC_MidPoint] = "Cool On-Column (Mid Point)";
                t[DeviceTypeID.Purged_Packed] = "Purged Packed";
                t[DeviceTypeID.PP] = "Purged Packed";
                t[DeviceTypeID.DT_PackedInlet] = "Purged Packed";
                t[DeviceTypeID.PurgedPacked] = "Purged Packed";
                t[DeviceTypeID.PurgedPacked_FSI] = "Purged Packed (FSI)";
                t[DeviceTypeID.PPZ] = "Purged Packed Z";
                t[DeviceTypeID.ZenPack] = "Purged Packed Z";
                t[DeviceTypeID.ProgrammableMultimode] = "Multimode";
                t[DeviceTypeID.MMI] = "Multimode";
                // DT_ColdOnColumnInlet_EPC is grouped with the multimode texts, not with the cool
                // on-column group above.
                t[DeviceTypeID.DT_ColdOnColumnInlet_EPC] = "Multimode";
                t[DeviceTypeID.Multimode] = "Multimode";
                t[DeviceTypeID.Multimode_C] = "Multimode (C)";
                t[DeviceTypeID.Multimode_D] = "Multimode (D)";
                t[DeviceTypeID.Multimode_F] = "Multimode (F)";
                t[DeviceTypeID.MMI_AA] = "Multimode (AA)";
                t[DeviceTypeID.MMI_AA_Insert] = "Multimode (AA Insert)";
                t[DeviceTypeID.Volatiles_HTS] = "Volatiles Interface";
                t[DeviceTypeID.VI] = "Volatiles Interface";
                t[DeviceTypeID.DT_GC_CAP_EPC] = "Volatiles Interface";
                t[DeviceTypeID.VolatilesInterface] = "Volatiles Interface";
                t[DeviceTypeID.CustomInlet] = "Custom " + u18N.INLET;
                t[DeviceTypeID.AuxInlet] = u18N.AUX + " " + u18N.INLET;
                t[DeviceTypeID.Classic] = "Classic";
                t[DeviceTypeID.Compressible] = "Compressible";
                t[DeviceTypeID.WSTFA] = "WSTFA";
                // This text joins the PACKED u18N text with a literal suffix.
                t[DeviceTypeID.DT_PackedInlet_EPC] = u18N.PACKED + " EPC";
                t[DeviceTypeID.DT_PTFE] = "PTFE";
                t[DeviceTypeID.DT_PTFE_Purged] = "PTFE (Purged)";
                t[DeviceTypeID.DT_GC_CAP] = u18N.CAPILLARY;
                t[DeviceTypeID.DT_GC_CAP_COC] = u18N.CAPILLARY + " Cool On-Column";
                t[DeviceTypeID.DT_GC_SWL] = "SWL";

                // Pneumatic modules.
                t[DeviceTypeID.auxPressureController] = u18N.APC;
                // Both spellings of the aux pressure controller get the APC text, and both PCM
                // spellings get the PCM text.
                t[DeviceTypeID.APC] = u18N.APC;
                t[DeviceTypeID.pcm] = u18N.PCM;
                t[DeviceTypeID.AuxControl] = u18N.AUX + " Control";
                t[DeviceTypeID.PCM] = u18N.PCM;
                // QQQQuad and QQQ both show the QQQ text.
                t[DeviceTypeID.QQQQuad] = u18N.QQQ;
                t[DeviceTypeID.QQQ] = u18N.QQQ;

                // Detectors.
                t[DeviceTypeID.DeviceTypeFID] = "FID";
                // Four FID spellings share the plain FID text. Variant names such as FIDPlus and
                // FIDBigBaker keep their own texts.
                t[DeviceTypeID.DT_FID] = "FID";
                t[DeviceTypeID.FID2_350] = "FID";
                t[DeviceTypeID.FID] = "FID";
                t[DeviceTypeID.FIDPlus] = "FID Plus";
                t[DeviceTypeID.FIDBigBaker] = "FID (Big Baker)";
                t[DeviceTypeID.DeviceTypeFID1E12] = "FID (1E12)";
                t[DeviceTypeID.DeviceTypeTCD] = "TCD";
                t[DeviceTypeID.TCD_Analytical] = "TCD";
                t[DeviceTypeID.TCD] = "TCD";
                t[DeviceTypeID.TCD_Analytical_X] = "TCD (X)";
                // TCD_Dual and DT_TCD_COMBI get their own texts instead of the plain TCD text.
                t[DeviceTypeID.TCD_Dual] = "Dual TCD";
                t[DeviceTypeID.DT_TCD_COMBI] = "TCD Combination";
                t[DeviceTypeID.DeviceTypeNPD] = "NPD";
                t[DeviceTypeID.NPD_High] = "NPD";
                t[DeviceTypeID.NPD] = "NPD";
                t[DeviceTypeID.DeviceTypeNSD] = "NSD";
                t[DeviceTypeID.DeviceTypeECD] = "ECD";
                t[DeviceTypeID.ECD_High] = "ECD (High)";
                t[DeviceTypeID.ECD_Low] = "ECD (Low)";
                t[DeviceTypeID.DeviceTypeFPD] = "FPD";
                t[DeviceTypeID.SingleFPD] = "FPD";
                t[DeviceTypeID.FPD] = "FPD";
                t[DeviceTypeID.DualFPD] = "Dual FPD";
                t[DeviceTypeID.FPD_Plus] = "FPD Plus";
                t[DeviceTypeID.DeviceTypePFPD] = "PFPD";
                t[DeviceTypeID.DeviceTypeSCD] = "SCD";
                t[DeviceTypeID.SCD] = "SCD";
                t[DeviceTypeID.NCD] = "NCD";
                t[DeviceTypeID.MSD] = "MSD";
                // MS and MSD both give the MSD text.
                t[DeviceTypeID.MS] = "MSD";
                t[DeviceTypeID.MSD_Quad] = "MSD (Quad)";
                // Aux detector texts put the number last, matching the aux detector entries in the
                // signal module table.
                t[DeviceTypeID.AuxDetector1] = u18N.AUX + " " + u18N.DETECTOR + " 1";
                t[DeviceTypeID.DeviceTypeAIB] = "AIB";
                t[DeviceTypeID.AuxDetector2] = u18N.AUX + " " + u18N.DETECTOR + " 2";
                return t;
            }
        }

        /// <summary>Pneumatic connection points (inlets, gas channels, detectors).</summary>
        public static class ConnectionIds
        {
            /// <summary>
            /// This field is null until first use and then holds the pneumatic connection table.
            /// </summary>
            private static Dictionary<PneumaticConnectionEnum, string> m_table;

            /// <summary>Display text of a pneumatic connection.</summary>
            public static string Display(PneumaticConnectionEnum id)
            {
                // An unmapped connection shows its enum name.
                return Lookup(ref m_table, Build, id);
            }

            private static Dictionary<PneumaticConnectionEnum, string> Build()
            {
                Dictionary<PneumaticConnectionEnum, string> t = new Dictionary<PneumaticConnectionEnum, string>();
                // Unknown and Undefined give the UNKNOWN text. Unused, UnAvailable, Invalid and
                // None all give NONE.
                t[PneumaticConnectionEnum.Unknown] = u18N.UNKNOWN;
                t[PneumaticConnectionEnum.Unused] = u18N.NONE;
                t[PneumaticConnectionEnum.UnAvailable] = u18N.NONE;
                t[PneumaticConnectionEnum.Invalid] = u18N.NONE;
                t[PneumaticConnectionEnum.None] = u18N.NONE;
                t[PneumaticConnectionEnum.Undefined] = u18N.UNKNOWN;

                // Six spellings give the front inlet text and six give the back inlet text. Right
                // counts as front, and the bare Inlet counts as back.
                t[PneumaticConnectionEnum.Inlet1] = u18N.FRONT_INLET;
                t[PneumaticConnectionEnum.InletA] = u18N.FRONT_INLET;
                t[PneumaticConnectionEnum._FRONT_INJ] = u18N.FRONT_INLET;
                t[PneumaticConnectionEnum.Channel1] = u18N.FRONT_INLET;
                t[PneumaticConnectionEnum.Right] = u18N.FRONT_INLET;
                t[PneumaticConnectionEnum.FP_Inlet] = u18N.FRONT_INLET;
                t[PneumaticConnectionEnum.Inlet2] = u18N.BACK_INLET;
                t[PneumaticConnectionEnum.InletB] = u18N.BACK_INLET;
                t[PneumaticConnectionEnum._BACK_INJ] = u18N.BACK_INLET;
                t[PneumaticConnectionEnum.Channel2] = u18N.BACK_INLET;
                t[PneumaticConnectionEnum.Inlet] = u18N.BACK_INLET;
                t[PneumaticConnectionEnum.BP_Inlet] = u18N.BACK_INLET;

                // Aux pressure channels: three modules of three channels, in order.
                PneumaticConnectionEnum[][] aux =
                {
                    new[] { PneumaticConnectionEnum.APC1, PneumaticConnectionEnum.AuxPressure1, PneumaticConnectionEnum.Aux1 },
                    new[] { PneumaticConnectionEnum.AuxPressure1Carrier, PneumaticConnectionEnum.Aux2 },
                    new[] { PneumaticConnectionEnum.AuxPressure1ReferenceGas, PneumaticConnectionEnum.Aux3 },
                    new[] { PneumaticConnectionEnum.AuxPressure2, PneumaticConnectionEnum.Aux4 },
                    new[] { PneumaticConnectionEnum.AuxPressure2Carrier, PneumaticConnectionEnum.Aux5 },
                    new[] { PneumaticConnectionEnum.AuxPressure2ReferenceGas, PneumaticConnectionEnum.Aux6 },
                    new[] { PneumaticConnectionEnum.AuxPressure3, PneumaticConnectionEnum.Aux7 },
                    new[] { PneumaticConnectionEnum.AuxPressure3Carrier, PneumaticConnectionEnum.Aux8 },
                    new[] { PneumaticConnectionEnum.AuxPressure3ReferenceGas, PneumaticConnectionEnum.Aux9 },
                };
                // The number in the text is the row index plus one, numbered straight through all
                // nine rows rather than per module. For example, row i = 3 holds AuxPressure2 and
                // Aux4, and both get the AUX text followed by " 4". Moving a row changes the
                // number every name in that row shows.
                for (int i = 0; i < aux.Length; ++i)
                {
                    // A row can hold two or three names, and all of them get the same text.
                    foreach (PneumaticConnectionEnum id in aux[i])
                    {
                        // Since this assignment uses the indexer, a name that shares a value with
                        // a name in a later row would end up with the later row's number.
                        t[id] = u18N.AUX + " " + (i + 1).ToString();
                    }
                }

                // The module number picks the PCM letter and the carrier number picks the channel
                // letter. For example, PressureControlModule2_Carrier1 and PCM2A both map to the
                // PCM_B_CHANNEL_A text.
                t[PneumaticConnectionEnum.pcmAChannelA] = u18N.PCM_A_CHANNEL_A;
                t[PneumaticConnectionEnum.PressureControlModule1_Carrier1] = u18N.PCM_A_CHANNEL_A;
                t[PneumaticConnectionEnum.PCM1A] = u18N.PCM_A_CHANNEL_A;
                t[PneumaticConnectionEnum.PressureControlModule1_Carrier2] = u18N.PCM_A_CHANNEL_B;
                t[PneumaticConnectionEnum.PCM1B] = u18N.PCM_A_CHANNEL_B;
                t[PneumaticConnectionEnum.PressureControlModule2_Carrier1] = u18N.PCM_B_CHANNEL_A;
                t[PneumaticConnectionEnum.PCM2A] = u18N.PCM_B_CHANNEL_A;
                t[PneumaticConnectionEnum.PressureControlModule2_Carrier2] = u18N.PCM_B_CHANNEL_B;
                t[PneumaticConnectionEnum.PCM2B] = u18N.PCM_B_CHANNEL_B;
                t[PneumaticConnectionEnum.PressureControlModule3_Carrier1] = u18N.PCM_C_CHANNEL_A;
                t[PneumaticConnectionEnum.PCM3A] = u18N.PCM_C_CHANNEL_A;
                t[PneumaticConnectionEnum.PressureControlModule3_Carrier2] = u18N.PCM_C_CHANNEL_B;
                t[PneumaticConnectionEnum.PCM3B] = u18N.PCM_C_CHANNEL_B;

                // The Left spelling and DestFID71FT give the front detector text. The Right
                // spelling and DestFSS2BDET give the back detector text.
                t[PneumaticConnectionEnum.DestFID71FT] = u18N.FRONT_DETECTOR;
                t[PneumaticConnectionEnum.DetectorLeft] = u18N.FRONT_DETECTOR;
                t[PneumaticConnectionEnum._FRONT_DET] = u18N.FRONT_DETECTOR;
                t[PneumaticConnectionEnum.DestFSS2BDET] = u18N.BACK_DETECTOR;
                t[PneumaticConnectionEnum.DetectorRight] = u18N.BACK_DETECTOR;
                t[PneumaticConnectionEnum._BACK_DET] = u18N.BACK_DETECTOR;
                // Both aux detector spellings join the AUX and DETECTOR texts, with no number.
                t[PneumaticConnectionEnum.DestSSVAUX] = u18N.AUX + " " + u18N.DETECTOR;
                t[PneumaticConnectionEnum._AUX_DET] = u18N.AUX + " " + u18N.DETECTOR;
                t[PneumaticConnectionEnum.Detector] = u18N.DETECTOR;
                t[PneumaticConnectionEnum.MS] = "MSD";
                t[PneumaticConnectionEnum.AtmosphericPressure] = u18N.ATMOSPHERIC_PRESSURE;
                t[PneumaticConnectionEnum.Splitter] = "Splitter";
                // The two splitter ids differ only by the trailing digit.
                t[PneumaticConnectionEnum.SS1] = "Splitter 1";
                t[PneumaticConnectionEnum.SS2] = "Splitter 2";
                return t;
            }
        }

        /// <summary>Valve types.</summary>
        public static class ValveTypeIds
        {
            /// <summary>
            /// This field is null until first use and then holds the valve type table.
            /// </summary>
            private static Dictionary<ValveType, string> m_table;

            /// <summary>Display text of a valve type.</summary>
            public static string Display(ValveType id)
            {
                // An unmapped valve type shows its enum name.
                return Lookup(ref m_table, Build, id);
            }

            private static Dictionary<ValveType, string> Build()
            {
                Dictionary<ValveType, string> t = new Dictionary<ValveType, string>();
                // This entry comes before None, so if these two names ever shared a value, the
                // NONE text would win.
                t[ValveType.SixPortThreePosition] = "Six-Port Three-Position";
                t[ValveType.None] = u18N.NONE;
                t[ValveType.gasSampling] = "Gas Sampling";
                // The three gas sampling spellings share one text, and the two multiposition
                // spellings share the MULTIPOSITION text.
                t[ValveType.GSV] = "Gas Sampling";
                t[ValveType.GasSampling] = "Gas Sampling";
                t[ValveType.LiquidSampling] = "Liquid Sampling";
                t[ValveType.MPV] = u18N.MULTIPOSITION;
                t[ValveType.Multiposition] = u18N.MULTIPOSITION;
                t[ValveType.Switching] = "Switching";
                t[ValveType.Remote] = "Remote";
                t[ValveType.Other] = "Other";
                t[ValveType.IT] = "IT";
                t[ValveType.DualThreePort] = "Dual Three-Port";
                t[ValveType.DualPlus1] = "Dual Plus 1";
                t[ValveType.TCD] = "TCD";
                t[ValveType.GC_Classic] = "Classic";
                t[ValveType.MSS] = u18N.MiniSampleStation;
                return t;
            }
        }

        /// <summary>On/off states.</summary>
        public static class OnOffIds
        {
            /// <summary>
            /// This field is null until first use and then holds the on/off state table.
            /// </summary>
            private static Dictionary<OnOffState, string> m_table;

            /// <summary>Display text of an on/off state.</summary>
            public static string Display(OnOffState id)
            {
                // States with no entry show their enum names.
                return Lookup(ref m_table, Build, id);
            }

            private static Dictionary<OnOffState, string> Build()
            {
                Dictionary<OnOffState, string> t = new Dictionary<OnOffState, string>();
                // Only euStateUnknown shows UNKNOWN. Auto and AtSet get their own literal texts.
                t[OnOffState.euStateUnknown] = u18N.UNKNOWN;
                t[OnOffState.Auto] = "Auto";
                t[OnOffState.None] = u18N.NONE;
                // Six spellings give OFF and six give ON. TRUE is counted as on.
                t[OnOffState.OFF] = u18N.OFF;
                t[OnOffState.off] = u18N.OFF;
                t[OnOffState.OnOffState_off] = u18N.OFF;
                t[OnOffState.OnOffState_Off] = u18N.OFF;
                t[OnOffState.euStateOff] = u18N.OFF;
                t[OnOffState.Off] = u18N.OFF;
                t[OnOffState.ON] = u18N.ON;
                t[OnOffState.on] = u18N.ON;
                t[OnOffState.OnOffState_on] = u18N.ON;
                t[OnOffState.OnOffState_On] = u18N.ON;
                t[OnOffState.TRUE] = u18N.ON;
                t[OnOffState.On] = u18N.ON;
                t[OnOffState.AtSet] = "At Setpoint";
                return t;
            }
        }

        /// <summary>Heated zones a column can sit in.</summary>
        public static class TAuxName
        {
            /// <summary>
            /// This field is null until first use and then holds the thermal zone table.
            /// </summary>
            private static Dictionary<ThermalZoneID, string> m_table;

            /// <summary>Display text of a thermal zone.</summary>
            public static string Display(ThermalZoneID id)
            {
                // An unmapped zone shows its enum name.
                return Lookup(ref m_table, Build, id);
            }

            private static Dictionary<ThermalZoneID, string> Build()
            {
                Dictionary<ThermalZoneID, string> t = new Dictionary<ThermalZoneID, string>();
                // OVEN and Oven give the same text.
                t[ThermalZoneID.OVEN] = u18N.OVEN;
                t[ThermalZoneID.Oven] = u18N.OVEN;
                t[ThermalZoneID.ANGLEDRIFTTUBE] = "Angle Drift Tube";
                t[ThermalZoneID.Aux1] = u18N.THERMAL_AUX_1;
                // The zero-based _AUX ids map to the one-based thermal aux texts: _AUX0 gives aux
                // 1, _AUX1 gives aux 2 and _AUX2 gives aux 3. Aux1 shares its text with _AUX0.
                t[ThermalZoneID._AUX0] = u18N.THERMAL_AUX_1;
                t[ThermalZoneID.LOOP1] = "Loop 1";
                t[ThermalZoneID._AUX1] = u18N.THERMAL_AUX_2;
                t[ThermalZoneID.LOOP2] = "Loop 2";
                t[ThermalZoneID._AUX2] = u18N.THERMAL_AUX_3;
                t[ThermalZoneID.CHEMICALTRAP] = "Chemical Trap";
                // Aux4 has no u18N constant of its own, so its text is built from the THERMAL and
                // AUX texts plus the number.
                t[ThermalZoneID.Aux4] = u18N.THERMAL + " " + u18N.AUX + " 4";
                t[ThermalZoneID.ThermalZoneIDZ1] = "Zone 1";
                t[ThermalZoneID.ThermalZoneIDZ2] = "Zone 2";
                // The valve zones are the VALVE_BOX text followed by the number.
                t[ThermalZoneID.Valve1] = u18N.VALVE_BOX + " 1";
                t[ThermalZoneID.Valve2] = u18N.VALVE_BOX + " 2";
                return t;
            }
        }

        /// <summary>Control modes of a pressure control module channel.</summary>
        public static class PressureControlModeIds
        {
            /// <summary>
            /// This field is null until first use and then holds the pressure control mode table.
            /// </summary>
            private static Dictionary<PressureControlModeID, string> m_table;

            /// <summary>Display text of a pressure control mode.</summary>
            public static string Display(PressureControlModeID id)
            {
                // Only the six listed modes have texts. Any other value shows its enum name.
                return Lookup(ref m_table, Build, id);
            }

            private static Dictionary<PressureControlModeID, string> Build()
            {
                Dictionary<PressureControlModeID, string> t = new Dictionary<PressureControlModeID, string>();
                // Undefined shows NONE, not UNKNOWN.
                t[PressureControlModeID.Undefined] = u18N.NONE;
                t[PressureControlModeID.BackPressure] = u18N.BACK_PRESSURE;
                t[PressureControlModeID.ForwardFlow] = u18N.FORWARD_FLOW;
                t[PressureControlModeID.ForwardPressure] = u18N.FORWARD_PRESSURE;
                t[PressureControlModeID.Column] = u18N.COLUMN;
                t[PressureControlModeID.QQQ] = u18N.QQQ;
                return t;
            }
        }

        /// <summary>Column flow and pressure control modes.</summary>
        public static class ColumnFlowModes
        {
            /// <summary>
            /// This field is null until first use and then holds the column control mode table.
            /// </summary>
            private static Dictionary<ColumnFlowModeEnum, string> m_table;

            /// <summary>Display text of a column control mode.</summary>
            public static string Display(ColumnFlowModeEnum id)
            {
                // Each spelling collapses to one of five texts: NONE, OFF, constant or ramped
                // flow, and constant or ramped pressure.
                return Lookup(ref m_table, Build, id);
            }

            private static Dictionary<ColumnFlowModeEnum, string> Build()
            {
                Dictionary<ColumnFlowModeEnum, string> t = new Dictionary<ColumnFlowModeEnum, string>();
                // NotDefined and None both show NONE, while the three pneumatics-off spellings
                // show OFF.
                t[ColumnFlowModeEnum.NotDefined] = u18N.NONE;
                t[ColumnFlowModeEnum.None] = u18N.NONE;
                t[ColumnFlowModeEnum.off] = u18N.OFF;
                t[ColumnFlowModeEnum.FlowModePneumaticsOff] = u18N.OFF;
                t[ColumnFlowModeEnum.Off] = u18N.OFF;
                t[ColumnFlowModeEnum.CFM_ConstantFlow] = "Constant Flow";
                t[ColumnFlowModeEnum.euFlowUser] = "Constant Flow";
                t[ColumnFlowModeEnum.ConstantFlow] = "Constant Flow";
                // SwitchingFlow is counted as ramped flow.
                t[ColumnFlowModeEnum.FlowProgram] = "Ramped Flow";
                t[ColumnFlowModeEnum.SwitchingFlow] = "Ramped Flow";
                t[ColumnFlowModeEnum.euFlowProgrammed] = "Ramped Flow";
                t[ColumnFlowModeEnum.RampedFlow] = "Ramped Flow";
                t[ColumnFlowModeEnum.CFM_ConstantPressure] = "Constant Pressure";
                t[ColumnFlowModeEnum.euPressureUser] = "Constant Pressure";
                t[ColumnFlowModeEnum.PressureMode] = "Constant Pressure";
                t[ColumnFlowModeEnum.ConstantPressure] = "Constant Pressure";
                t[ColumnFlowModeEnum.CFM_ProgrammedPressure] = "Ramped Pressure";
                t[ColumnFlowModeEnum.euPressureProgrammed] = "Ramped Pressure";
                // SwitchingPressure and numeric are both counted as ramped pressure.
                t[ColumnFlowModeEnum.SwitchingPressure] = "Ramped Pressure";
                t[ColumnFlowModeEnum.numeric] = "Ramped Pressure";
                t[ColumnFlowModeEnum.RampedPressure] = "Ramped Pressure";
                return t;
            }
        }

        /// <summary>Oven supply voltages.</summary>
        public static class ACVoltageIds
        {
            /// <summary>
            /// This field is null until first use. Its table has only one entry.
            /// </summary>
            private static Dictionary<ACVoltageID, string> m_table;

            /// <summary>Display text of a supply voltage.</summary>
            public static string Display(ACVoltageID id)
            {
                // Any supply voltage other than Volts220 shows its enum name.
                return Lookup(ref m_table, Build, id);
            }

            private static Dictionary<ACVoltageID, string> Build()
            {
                Dictionary<ACVoltageID, string> t = new Dictionary<ACVoltageID, string>();
                // The number is a literal and the unit comes from the VOLTS text.
                t[ACVoltageID.Volts220] = "220 " + u18N.VOLTS;
                return t;
            }
        }

        /// <summary>Oven types.</summary>
        public static class OvenTypeIds
        {
            /// <summary>
            /// This field is null until first use. Its table has only one entry.
            /// </summary>
            private static Dictionary<OvenType, string> m_table;

            /// <summary>Display text of an oven type.</summary>
            public static string Display(OvenType id)
            {
                // Any oven type other than Analytical shows its enum name.
                return Lookup(ref m_table, Build, id);
            }

            private static Dictionary<OvenType, string> Build()
            {
                Dictionary<OvenType, string> t = new Dictionary<OvenType, string>();
                t[OvenType.Analytical] = "Analytical";
                return t;
            }
        }

        /// <summary>Cryo coolant types.</summary>
        public static class CryoTypeIds
        {
            /// <summary>
            /// This field is null until first use and then holds the cryo type table.
            /// </summary>
            private static Dictionary<CryoTypeID, string> m_table;

            /// <summary>Display text of a cryo type.</summary>
            public static string Display(CryoTypeID id)
            {
                // An unmapped cryo type shows its enum name.
                return Lookup(ref m_table, Build, id);
            }

            private static Dictionary<CryoTypeID, string> Build()
            {
                Dictionary<CryoTypeID, string> t = new Dictionary<CryoTypeID, string>();
                // NONE and None give NONE. Co2, CT_LiquidCO2 and CO2 all give the literal CO2
                // text.
                t[CryoTypeID.NONE] = u18N.NONE;
                t[CryoTypeID.None] = u18N.NONE;
                t[CryoTypeID.Co2] = "CO2";
                t[CryoTypeID.CT_LiquidCO2] = "CO2";
                t[CryoTypeID.CO2] = "CO2";
                t[CryoTypeID.LN2] = "LN2";
                t[CryoTypeID.N2O] = "N2O";
                t[CryoTypeID.CT_Combo] = "Combination";
                t[CryoTypeID.UNKNOWN] = u18N.UNKNOWN;
                // This value gets a literal sentence instead of its long enum name.
                t[CryoTypeID.Not_Valid_For_Systems_Prior_To_Rev_F] = "Not valid before revision F";
                return t;
            }
        }

        /// <summary>Detector gas streams.</summary>
        public static class DetectorFlowIds
        {
            /// <summary>
            /// This field is null until first use and then holds the table for the DetectorFlows
            /// enum declared in this class.
            /// </summary>
            private static Dictionary<DetectorFlows, string> m_table;

            /// <summary>Display text of a detector gas stream.</summary>
            public static string Display(DetectorFlows id)
            {
                // All three DetectorFlows values have entries, so the name fallback only applies
                // to a value cast from some other number.
                return Lookup(ref m_table, Build, id);
            }

            private static Dictionary<DetectorFlows, string> Build()
            {
                Dictionary<DetectorFlows, string> t = new Dictionary<DetectorFlows, string>();
                // Only Makeup takes its text from u18N. Fuel and Utility are literals.
                t[DetectorFlows.Fuel] = "Fuel";
                t[DetectorFlows.Makeup] = u18N.MAKEUP;
                t[DetectorFlows.Utility] = "Utility";
                return t;
            }
        }

        /// <summary>Run time event types.</summary>
        public static class EventName
        {
            /// <summary>
            /// This field is null until first use and then holds the run time event type table.
            /// </summary>
            private static Dictionary<EventType, string> m_table;

            /// <summary>Display text of a run time event type.</summary>
            public static string Display(EventType id)
            {
                // An unmapped event type shows its enum name.
                return Lookup(ref m_table, Build, id);
            }

            private static Dictionary<EventType, string> Build()
            {
                Dictionary<EventType, string> t = new Dictionary<EventType, string>();
                // The three analog output events read as the signal choice, the zero and the
                // range. This matches AOSignals, which gives the signal names an analog output can
                // carry.
                t[EventType.AnalogOutput0] = u18N.ANALOG_OUTPUT + " " + u18N.SIGNAL;
                t[EventType.AnalogOutput1] = u18N.ANALOG_OUTPUT + " Zero";
                t[EventType.AnalogOutput2] = u18N.ANALOG_OUTPUT + " Range";
                t[EventType.ApcRunMode] = u18N.APC + " Run " + u18N.MODE;
                t[EventType.ClockClamp] = "Clock Clamp";
                t[EventType.CryoFlowA] = u18N.CRYO + " " + u18N.FLOW + " A";
                t[EventType.CryoFlowB] = u18N.CRYO + " " + u18N.FLOW + " B";
                t[EventType.DetectorRunMode] = u18N.DETECTOR + " Run " + u18N.MODE;
                t[EventType.EndOfRun] = "End of Run";
                t[EventType.FlowASplit] = u18N.FLOW + " A Split";
                t[EventType.FlowBSplit] = u18N.FLOW + " B Split";
                // FrontInlet is shown as the INLET and FLOW texts, with no front or back word.
                t[EventType.FrontInlet] = u18N.INLET + " " + u18N.FLOW;
                t[EventType.LiquidVolume] = "Liquid Volume";
                t[EventType.Load_Clean] = "Load/Clean";
                t[EventType.LowLevelAuxDetSignal] = u18N.AUX + " " + u18N.DETECTOR + " " + u18N.SIGNAL;
                // The low level detector signals add SIGNAL after the detector location text.
                t[EventType.LowLevelBackDetSignal] = u18N.BACK_DETECTOR + " " + u18N.SIGNAL;
                t[EventType.LowLevelFrontDetSignal] = u18N.FRONT_DETECTOR + " " + u18N.SIGNAL;
                t[EventType.MigenSplit] = "Migen Split";
                t[EventType.ModuleMessage] = "Module Message";
                t[EventType.MultiPositionValve] = u18N.MULTIPOSITION;
                t[EventType.OvenTemp] = u18N.OVEN + " " + u18N.TEMPERATURE;
                t[EventType.Pressure] = u18N.PRESSURE;
                t[EventType.ThermalAux] = u18N.THERMAL + " " + u18N.AUX;
                t[EventType.Valve] = u18N.VALVE;
                return t;
            }
        }
    }
}
