/*
 * Models one LTM heater as a component that holds a column configuration entry and a column method
 * entry, both picked from contract arrays by the component's id. The ImportFromContract and
 * ExportToContract overloads move these entries to and from configuration and method contracts.
 * Temperature limits come from the configuration through GCColumn helpers. A max-temperature
 * override counts only when it is set and above the programmed maximum. The method's temperature
 * ramp feeds temperature lookups, run time, driver get/set, audit comparison and both report
 * forms. Importing a method first makes sure its LTM and Temperature parts exist, which later ramp
 * access depends on.
 */
using System;
using System.Collections.Generic;

using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.GC7890.GCModel.AuditTrail;
using Agilent.Analytical.GC7890.GCModel.Reporting;

namespace Agilent.Analytical.GC7890.GCModel
{

    public class GCLtm : GCComponent
    {

        // ************************************************************************
        // Constructor/Destructor
        // ************************************************************************

        public GCLtm(int id, GC_ColumnInfo ltmConfig)
            : base(id, string.Empty)
        {
            // The display number is one-based, so id 0 gives the LTM label followed by " 1".
            m_name = u18N.LTM + " " + Convert.ToString(id + 1);
            m_config = ltmConfig;
        }

        public override string EditorControl
        {
            get { return "Agilent.Analytical.GC7890.GCModel.LTMMethodControl"; }
        }

        // ************************************************************************
        // Properties
        // ************************************************************************ 
        ColumnMethod m_method;
        /// <summary>
        /// m_method stays null until this setter or ImportFromContract(Method) assigns it, so
        /// members that read the ramp either check for null or catch NullReferenceException.
        /// </summary>
        public ColumnMethod MethodLtm
        {
            get { return m_method; }
            set { m_method = value; }
        }

        GC_ColumnInfo m_config;
        public GC_ColumnInfo ConfigLtm
        {
            get { return m_config; }
            set { m_config = value; }
        }

        public bool ValidTag { get { return GCColumn.ValidTag(m_config); } }

        /// <summary>
        /// Chooses the effective upper limit. With a ProgMaxTemp of 350 and an override of 400 this
        /// gives 400; with an override of 300 the override is ignored and it gives 350.
        /// </summary>
        public double ProgMaxTempUsed { 
            get 
            {
                return IsMaxTempOverridden ? ConfigLtm.MaxTempOverride : ProgMaxTemp;
            } 
        }

        public double ProgMaxTemp
        {
            get
            {
                return GCColumn.ProgMaxTemp(m_config);
            }
        }

        public double MaxTemp
        {
            get
            {
                return GCColumn.MaxTemp(m_config);
            }
        }

        public double MinTemp
        {
            get
            {
                return GCColumn.MinTemp(m_config);
            }
        }

        public bool IsMaxTempOverridden
        {
            get
            {
                // The override must be both specified and strictly greater than the programmed
                // maximum. An override equal to or below that maximum counts as not overridden in
                // reports and audit comparisons.
                return this.ConfigLtm.MaxTempOverrideSpecified && this.ConfigLtm.MaxTempOverride > this.ProgMaxTemp;
            }
        }

        // ************************************************************************
        // Public methods
        // ************************************************************************

        /*************************************************************************/
        public override void ExportToContract(GC_Configuration config)
        {
            // Puts this component's configuration entry into the slot given by its id.
            config.Variable.Column[m_id] = m_config;
        }

        /*************************************************************************/
        public override void ExportToContract(Method method)
        {
            // A null method or a null GC section leaves the contract unchanged. An id past the end
            // of the column array is also ignored rather than written.
            if (method == null || method.GC == null)
                return;

            if (m_id >= method.GC.Column.Length)
                return;

            // If no method has been imported yet, this writes null into the slot.
            method.GC.Column[m_id] = m_method;
        }

        /*************************************************************************/
        public override void ImportFromContract(GC_Configuration config)
        {
            // Replaces the held configuration with the contract's entry for this id, so every
            // limit property afterwards reflects the imported values.
            m_config = config.Variable.Column[m_id];
        }

        /*************************************************************************/
        public override void ImportFromContract(Method method)
        {
            // Like the export, a method with no column entry for this id is skipped.
            if (method != null && method.GC != null && method.GC.Column != null
                && m_id < method.GC.Column.Length && method.GC.Column[m_id] != null)
            {
                tsGC.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "ImportFromContract<method>: LTM");
                m_method = method.GC.Column[m_id];
                // Creating the missing LTM and Temperature objects lets TempAt, RunTime, the
                // driver items and the reports dereference m_method.LTM.Temperature without
                // another null check.
                if (m_method.LTM == null) m_method.LTM = new ColumnMethodLTM();
                if (m_method.LTM.Temperature == null)
                    m_method.LTM.Temperature = new RampControl();
            }
            else
            {
                // When nothing is imported, the method held from before is kept.
                tsGC.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "ImportFromContract<method == null>: LTM");
            }
        }

        /*************************************************************************/
        /// <summary>
        /// This function returns a temperature (in degC) of this Ltm at time t.
        /// </summary>
        public double TempAt(double time)
        {
            try
            {
                // Any NullReferenceException, for example from an unset method or LTM section,
                // gives a temperature of 0.
                return theGC.RampValueAt(m_method.LTM.Temperature, time);
            }
            catch (NullReferenceException) { }
            return 0;
        }
        /*************************************************************************/
        /// <summary>
        /// Return the total time of the ramp, limited to the maximum run time.
        /// </summary>
        public double RunTime()
        {
            try
            {
                // A total of 0 and a total above MaxRunTime both become MaxRunTime. A missing ramp
                // returns 0 through the catch.
                double t = Utility.TotalRampTime(m_method.LTM.Temperature);
                if (t == 0 || t > Utility.MaxRunTime)
                    t = Utility.MaxRunTime;
                return t;
            }
            catch (NullReferenceException) { }
            return 0;
        }

        /*************************************************************************/
        public override void ApplyLabels(CPLabel cpLabel)
        {
        }

        /*************************************************************************/
        public override string ToString()
        {
            // The config type is appended only when a configuration is present.
            return base.ToString() + (m_config == null ? string.Empty : " LTM# " + m_config.Type.ToString());
        }
        // ************************************************************************
        // Trace
        // ************************************************************************
        public static System.Diagnostics.TraceSource tsGC = new System.Diagnostics.TraceSource("GC7890:", System.Diagnostics.SourceLevels.Verbose);


        // ************************************************************************
        // SignalSourceTree
        // ************************************************************************ 
        public override GTreeNode<SignalSourceInfo> CreateSignalTree()
        {
            // A zone heater signal tree, for zone index 0, is built only for the FID model number.
            // On other models this component adds no signal source.
            if (Utility.IsGCModelNumber(Utility.GC78SeriesModelNumber.GC_78_Series_FID))
            {
                return GasChromatograph.CreateZoneHeaterTree(u18N.LTM, SignalSourceModuleID.LTMZoneTemperature, 0);
            }
            else
                return null;
        }

        // ************************************************************************
        // Class methods
        // ************************************************************************ 
        public static bool IsLTMColumn(Agilent.Analytical.WS7890.Client.GC_ColumnInfo info)
        {
            // The checks run in this order: the column must be a defined capillary, and its heater
            // must be Z1 or Z2. Z1 qualifies at once. Z2 qualifies if the column is defined or it
            // carries tag properties.
            if (!GCColumn.IsDefinedColumnCapillary(info))
                return false;

            if (info.HeaterID != ThermalZoneID.ThermalZoneIDZ1
                && info.HeaterID != ThermalZoneID.ThermalZoneIDZ2)
                return false;

            if (info.HeaterID == ThermalZoneID.ThermalZoneIDZ1)
                return true;

            if (GCColumn.IsColumnDefined(info))
                return true;

            return (info.Tag != null && info.Tag.Properties != null);
        }

        public static bool IsReadOnlyLtm(GC_ColumnInfo info)
        {
            // Only a Z2-heated column with tag properties is read-only, and such a column also
            // passes IsLTMColumn.
            return info != null && info.HeaterID == ThermalZoneID.ThermalZoneIDZ2 && info.Tag != null && info.Tag.Properties != null;
        }

        private bool IsValidRequest(string[] idItems)
        {
            // Accepts an id split into exactly four parts whose third part is "t", for example {a,
            // b, "t", "setpoint"}. The first two parts are not inspected.
            return idItems.Length == 4 && idItems[2] == "t";
        }

        /// <summary>
        /// Returns 1.0 or 0.0 for "state" and the ramp's initial value for "setpoint". An invalid
        /// request, an unknown key or a missing method or ramp all give double.MinValue.
        /// </summary>
        public Double GetDriverItem(string[] idItems)
        {
            try
            {
                if (!IsValidRequest(idItems))
                    return double.MinValue;
                switch (idItems[3])
                {
                    case "state":
                        return m_method.LTM.Temperature.State == OnOffState.on ? 1.0 : 0.0;
                    case "setpoint":
                        return m_method.LTM.Temperature.InitialValue;
                    default:
                        break;
                }
            }
            catch (NullReferenceException) 
            {
            }
            return double.MinValue;
        }

        public string GetDriverItem(string[] idItems, out string itemValue)
        {
            itemValue = string.Empty;

            return itemValue;
        }

        public void SetDriverItem(string[] idItems, double value)
        { 
            try
            {
                if(!IsValidRequest(idItems))
                    return;
                switch (idItems[3])
                {
                    case "state":
                        // Any nonzero value, negative values included, switches the ramp on; only
                        // exactly 0 switches it off.
                        m_method.LTM.Temperature.State = value == 0 ? OnOffState.off : OnOffState.on;
                        break;
                    case "setpoint":
                        // The setpoint is written as the ramp's initial value. Invalid requests
                        // and a missing method are silently ignored.
                        m_method.LTM.Temperature.InitialValue = value;
                        break;
                    default:
                        break;
                }
            }
            catch (NullReferenceException)
            {
            }
            return;
        }

        public override IEnumerable<AuditTrailEntryType> GetAuditTrail(GCComponent other)
        {
            // This component adds nothing through the general audit override. LTM differences come
            // from CompareLtm, which also takes a column name.
            return new List<AuditTrailEntryType>();
        }

        public override string ReportParameters()
        {
            return null;
        }


        internal IEnumerable<AuditTrailEntryType> CompareLtm(string columnName, GCLtm otherLtm)
        {
            List<AuditTrailEntryType> result = new List<AuditTrailEntryType>();
            // If either side has no method, no entries are produced.
            if (m_method != null && otherLtm.m_method != null)
            {
                string section = string.Format("{0} {1}", columnName, u18N.LTM);

                // The one-based ids are compared, so id 0 against id 1 is reported as 1 against 2.
                GasChromatograph.ListAccumulate<AuditTrailEntryType>(result, AuditTrailEntryType.CompareIntSetpoints(
                    section,
                    m_id + 1,
                    otherLtm.m_id + 1));

                // The override is compared as an on/off flag together with the effective limit in
                // degrees Celsius, from ProgMaxTempUsed on each side.
                GasChromatograph.ListAccumulate<AuditTrailEntryType>(result, AuditTrailEntryType.CompareOnOffSetpoints(
                    string.Format("{0} {1}", section, u18N.MaxTempOverride),
                    IsMaxTempOverridden,
                    ProgMaxTempUsed,
                    otherLtm.IsMaxTempOverridden,
                    otherLtm.ProgMaxTempUsed, 
                    Agilent.Analytical.UIShared.UnitsTypes.eUT_DEGREE_CELSIUS));

                // Ramp differences are listed under the same section name, which is the column
                // name followed by the LTM label.
                result.AddRange(CompareTemperatureRamps(section, m_method.LTM.Temperature, otherLtm.m_method.LTM.Temperature));
            }
            return result;
        }

        internal SectionType ReportLtmParametersX()
        {
            if(m_method == null)
                return null;
            // For id 0 the section ID is "LTM1" and the name is the LTM label followed by " #1".
            SectionType ltmSection = new SectionType() { ID = "LTM" + Convert.ToString(m_id + 1), Name = string.Format("{0} #{1}", u18N.LTM, m_id + 1) };
            List<ParameterType> parameters = new List<ParameterType>();

            // The readiness parameter is added only when the helper returns one.
            ParameterType rpt = GCComponent.ReportDeterminesReadinessX(((ReadinessControl)m_method).DeterminesReadiness);
            if (rpt != null)
                parameters.Add(rpt);

            if (this.IsMaxTempOverridden)
            {
                // When the override is in effect its configured value is shown in degC; otherwise
                // the same parameter ID carries the OFF text.
                parameters.Add(new ParameterType() { ID = "MaxTempOverride", Name = u18N.MaxTempOverride, Value = Convert.ToString(ConfigLtm.MaxTempOverride), Unit = u18N.degC });
            }
            else
            {
                parameters.Add(new ParameterType() { ID = "MaxTempOverride", Name = u18N.MaxTempOverride, Value = u18N.OFF });
            }

            ltmSection.Parameter = parameters.ToArray();
            // The ramp appears as a single nested temperature section under the LTM section.
            ltmSection.Section = new SectionType[] { SectionType.MakeTemperatureSection(m_method.LTM.Temperature) };

            return ltmSection;
        }

        internal string ReportLtmParameters()
        {
            System.Text.StringBuilder os = new System.Text.StringBuilder();

            // Without a method the text report is an empty string, whereas ReportLtmParametersX
            // returns null in that case.
            if (m_method != null)
            {
                os.AppendLine(u18N.LTM + " #" + Convert.ToString(m_id + 1));

                GCComponent.ReportDeterminesReadiness(((ReadinessControl)m_method).DeterminesReadiness, ref os);
                os.Append(fmtTemperatureRamp(m_method.LTM.Temperature));
            }

            return os.ToString();
        }

        public override string GCConfigurationParameters()
        {
            // Nothing is appended, so the result is always an empty string.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            return sb.ToString();
        }

    }

}
