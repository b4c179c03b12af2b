using System.Collections.Generic;
using System.Text;

using Agilent.Analytical.GC7890.GCModel.Reporting;
using Agilent.Analytical.GC7890.GCModel.AuditTrail;
using System;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.UIShared;
using Agilent.Analytical.AgGCDB;

namespace Agilent.Analytical.GC7890.GCModel
{
    /// <summary>
    /// This is the common base for installable GC parts. It holds the id, name, type and owning GC,
    /// and supplies shared report, ramp and audit-trail formatting.
    /// </summary>
    public abstract class GCComponent
    {
        /// <summary>
        /// The width of the left-hand column displaying parameter name labels in reports.
        /// </summary>
        public const int REPORT_COLUMN1_WIDTH = 45;

        /// <summary>
        /// Just increments by one.  Used by the CPF to manage channel association and channel interdependency for the installable components.
        /// </summary>
        protected int m_id;
        protected string m_name;
        protected GasChromatograph m_theGC = null;
        protected DeviceTypeID m_type;
        /// <summary>
        /// This is false unless a derived class sets it.
        /// </summary>
        protected bool m_hasChannelPartnerLabels = false;
        /// <summary>
        /// A value of -1 means the limit is determined automatically rather than fixed.
        /// </summary>
        protected int m_installableLimit = -1; //-1 - automatically determined

        /// <summary>
        /// Protected parameterless constructor.  NOT INTENDED FOR PUBLIC USE.  
        /// This constructor is only implicitly invoked when classes derived from
        /// GCComponent are deserialized from a .CFG file.
        /// </summary>
        protected GCComponent()
        { }

        /// <summary>
        /// The id and name are set here, while m_type and m_theGC are left for derived classes or
        /// the caller to assign.
        /// </summary>
        public GCComponent(int id, string name)
        {
            m_id = id;
            m_name = name;
        }

        /// <summary>
        /// Access to the GasChromatograph configuration instance in which this component participates.
        /// </summary>
        public GasChromatograph theGC
        {
            get { return m_theGC; }
            set { m_theGC = value; }
        }

        /// <summary>
        /// The name of the editor assembly displayed to let the user edit the component.
        /// </summary>
        public virtual string EditorAssembly
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// The name of the editor control containing of the component.
        /// </summary>
        public virtual string EditorControl
        {
            get { return string.Empty; }
        }

        public override string ToString()
        {
            // The output contains the runtime type name, the id and the name, for example "…Inlet
            // id#: 3 Front".
            return string.Format("{0} id#: {1} {2}", base.ToString(), m_id.ToString(), m_name);
        }

        /// <summary>
        /// Prepare a string containing report-worthy configuration parameters
        /// derived from the current state of this GCComponent instance.
        /// </summary>
        /// <returns>A report-worthy description of the current settings for this specific GCComponent.</returns>
        public virtual string ReportParameters()
        {
            return ToString();
        }
        public virtual SectionType ReportParametersX() { return null; }

        /// <summary>
        /// Return the GC Configuration parameters set up in the GC user interface program.  See also ReportParameters().
        /// </summary>
        /// <returns>A string of report-worthy configuration parameters</returns>
        public virtual string GCConfigurationParameters()
        {
            return string.Empty;
        }
        public virtual SectionType GCConfigurationParametersX() { return null; }

        /// <summary>
        /// Access to the component's unique id.
        /// </summary>
        public int Id
        {
            get { return m_id; }
        }
        public string Name
        {
            get { return m_name; }
            protected set { m_name = value; }
        }
        public DeviceTypeID TypeId
        {
            get { return m_type; }
        }

        public virtual string NameAndType
        {
            // The type is shown through the enum's ToString, which gives its member name, or the
            // number when it has no name.
            get { return string.Format("{0} ({1})", m_name, m_type); }
        }

        public virtual IPBModelConfigurationComponentConfiguration IPBComponentConfiguration
        {
            get
            {
                // A new object is built on every get, so changes made to the returned instance are
                // not kept.
                return new IPBModelConfigurationComponentConfiguration()
                {
                    name = this.Name,
                    Type = this.TypeId.ToString()
                };
            }
        }


        /// <summary>
        /// Informs the caller whether the component under consideration defines
        /// a Cryogenic Resource.
        /// </summary>
        public virtual bool HasCryo
        {
            get { return false; }
        }

        /// <summary>
        /// Client-side evaluation of signals to be obtained from the component.
        /// </summary>
        /// <returns>Root node of the source tree.</returns>
        public virtual GTreeNode<SignalSourceInfo> CreateSignalTree()
        {
            return null;
        }

        public virtual int GetConnectedColumn(PneumaticConnectionEnum connectionId)
        {
            return -1;
        }

        public virtual double CalculateColumnFlow()
        {
            // The connection of the component's first channel is looked up. A negative
            // column index means no column is connected, and the flow is reported as zero.
            int column = GetConnectedColumn(ConnectionId(0));
            if (column >= 0)
                return (this.m_theGC.GCColumns.GetPneumatics(column, 0.0, 0.0, ' ')).Flow;
            else
                return 0.0;
        }

        public virtual bool CheckForCapillaryColumn()
        {
            int column = GetConnectedColumn(ConnectionId(0));
            // The short-circuit matters here: it keeps a negative column index out of the
            // ColumnConfiguration lookup.
            return ((column >= 0) && GCColumn.IsDefinedColumnCapillary(m_theGC.GCColumns.ColumnConfiguration[column]));
        }

        public virtual GasID GetColumnGas(PneumaticConnectionEnum connectionId)
        {
            return GasID.unknown;
        }

        public virtual PneumaticConnectionEnum ConnectionId(int channel) { return PneumaticConnectionEnum.Unused; }

        public virtual void ApplyLabels(CPLabel cpLabel) { }



        /// <summary>
        /// Updates the internal members from the Lists accessed by the GC710Framework which help manage
        /// the consumables. The exception is the column class, which handles it this way.
        /// </summary>
        /// <param name="liners"></param>
        /// <param name="syringes"></param>
        /// <param name="columns"></param>
        public virtual void ApplyConsumables(Liner[] liners, Syringe[] syringes, GC_ColumnInfo[] columns)
        {
        }

        /// <summary>Writes this part's configuration into the contract.</summary>
        public abstract void ExportToContract(GC_Configuration config);
        /// <summary>Writes this part's method setpoints into the contract.</summary>
        public abstract void ExportToContract(Method method);
        /// <summary>Reads this part's configuration from the contract.</summary>
        public abstract void ImportFromContract(GC_Configuration config);
        /// <summary>Reads this part's method setpoints from the contract.</summary>
        public abstract void ImportFromContract(Method method);

        public virtual bool HasChannelPartnerLabels
        {
            get { return m_hasChannelPartnerLabels; }
        }

        /// <summary>
        /// Installable
        /// </summary>
        public virtual int InstallableLimit
        {
            get { return m_installableLimit; }
            set { m_installableLimit = value; }
        }



        #region Protected Utility Functions

        /// <summary>
        /// Utility function to format a parameter which has an on/off state and can have an associated value
        /// </summary>
        /// <param name="Param">parameter label</param>
        /// <param name="state">On or Off</param>
        /// <param name="value">Numerical value of the parameter</param>
        /// <param name="unit">Unit string for parameter value (not displayed if value=-1)</param>
        /// <returns>Formatted string</returns>
        public static string FormatOnOffVal(string Param, OnOffState state, double value = -1, string unit = null)
        {
            string onOffStr = u18N.OFF;
            try
            {
                if (state == OnOffState.On)
                    onOffStr = u18N.ON;

                // The label is padded to REPORT_COLUMN1_WIDTH (45) columns, with half-width
                // Unicode taken into account, so values line up in the second column.
                string line = Utility.CompensateForUnicodeHalfWidth(Param, REPORT_COLUMN1_WIDTH);
                line += onOffStr;
                // A value of -1 is the marker for "no value", so only the On/Off word is printed.
                // Values are also suppressed whenever the state is Off.
                if (onOffStr == u18N.ON && value != -1)//if this is on and a value is present - or if its not a value type param.
                {
                    line += "    " + value + " " + unit;
                }
                return line;
            }
            catch
            {
                // Any formatting failure yields null instead of propagating, so callers must
                // accept a null line.
                return null;
            }
        }

        /// <summary>
        /// Foramt a parameter with value/rate/time tuples for temperature and pneumatics
        /// </summary>
        /// <param name="rampname"></param>
        /// <param name="ramp"></param>
        /// <param name="valunit"></param>
        /// <param name="rateunit"></param>
        /// <param name="timeunit"></param>
        /// <returns></returns>
        public string fmtRamp(string rampname, RampControl ramp, string valunit, string rateunit, string timeunit)
        {
            System.Text.StringBuilder strBldr = new System.Text.StringBuilder();
            if (null != ramp)
            {
                try
                {
                    strBldr.AppendLine(rampname + " " + u18N.PROGRAM);
                    strBldr.AppendLine(
                        string.Format(u18N.FMT_RAMP_INIT,
                        ramp.InitialValue, valunit,
                        ramp.InitialHoldTime, timeunit));

                    if (ramp.Ramp != null)
                    {
                        foreach (RampSpec spec in ramp.Ramp)
                            strBldr.AppendLine(
                                string.Format(u18N.FMT_RAMP_RAMP,
                                spec.Rate, rateunit,
                                spec.Next, valunit,
                                spec.HoldTime, timeunit));
                    }
                }
                catch { } //If some of our data is not populated, we may throw an exception. don't worry and just return the string we have.
            }
            return strBldr.ToString();
        }

        public static string Format_One_Param(string label, object value, string unit = null)
        {
            string line = null;
            try
            {
                line = Utility.CompensateForUnicodeHalfWidth(label, REPORT_COLUMN1_WIDTH);
                // A null value throws here. The catch then returns whatever was built so far,
                // which is the padded label.
                line += value.ToString();
                if (unit != null)
                    line += " " + unit;
            }
            catch { }
            return line;
        }

        public string fmtPneumaticRamp(ColumnFlowModeEnum mode, RampControl ramp)
        {
            string s = GCLists.ColumnFlowModes.Display(mode);
            // Non-ramped modes show only the mode name. Ramped modes replace that name with the
            // formatted program.
            if (!Utility.IsRampedControl(mode)) return s;

            if (Utility.IsFlowControl(mode))
                s = fmtRampEx(u18N.FLOW, ramp, UnitsTypes.FLOW, UnitsTypes.FLOW_RATE, UnitsTypes.TIME);
            else
            {
                // Off keeps the mode display string, and no ramp text is produced for it.
                if (mode != ColumnFlowModeEnum.Off)
                    s = fmtRampEx(u18N.PRESSURE, ramp, UnitsTypes.PRESSURE, UnitsTypes.PRESSURE_RATE, UnitsTypes.TIME);
            }
            return s;
        }
        public string fmtTemperatureRamp(RampControl ramp)
        {
            return fmtTemperatureRamp(u18N.TEMPERATURE, ramp);
        }
        public string fmtTemperatureRamp(string label, RampControl ramp)
        {
            return fmtRampEx(label, ramp, UnitsTypes.TEMPERATURE, UnitsTypes.TEMPERATURE_RATE, UnitsTypes.TIME);
        }

        public IEnumerable<ParameterType> FmtPneumaticsRampX(ColumnFlowModeEnum mode, RampControl ramp)
        {
            // Unlike fmtPneumaticRamp, this does not check IsRampedControl first. Any non-Off mode
            // therefore yields ramp parameters.
            if (Utility.IsFlowControl(mode))
                return FmtRampX(u18N.FLOW, ramp, UnitsTypes.FLOW, UnitsTypes.FLOW_RATE, UnitsTypes.TIME);
            if (mode != ColumnFlowModeEnum.Off)
                return FmtRampX(u18N.PRESSURE, ramp, UnitsTypes.PRESSURE, UnitsTypes.PRESSURE_RATE, UnitsTypes.TIME);
            // Off produces an empty sequence rather than null, so callers can enumerate the result
            // directly.
            return new ParameterType[0];
        }
        public ParameterType[] FmtTemperatureRampX(RampControl ramp)
        {
            return FmtTemperatureRampX(u18N.TEMPERATURE, ramp);
        }

        public IEnumerable<AuditTrailEntryType> ComparePneumaticRamps(string label, 
            ColumnFlowModeEnum aMode, RampControl a, 
            ColumnFlowModeEnum bMode, RampControl b)
        {
            List<AuditTrailEntryType> compare = new List<AuditTrailEntryType>();

            // A change of control mode is reported alone. The ramps are not compared in that case,
            // because values in different modes are not comparable.
            if (aMode != bMode)
                GasChromatograph.ListAccumulate(compare,
                    AuditTrailEntryType.CompareStringSetpoints(
                    label + " " + u18N.CONTROL_MODE,
                    GCLists.ColumnFlowModes.Display(aMode), GCLists.ColumnFlowModes.Display(bMode)));
            else if (Utility.IsFlowControl(aMode))
                compare.AddRange(CompareRamps(label + " " + u18N.FLOW, a, b, UnitsTypes.FLOW, UnitsTypes.FLOW_RATE, UnitsTypes.TIME));
            else
                compare.AddRange(CompareRamps(label + " " + u18N.PRESSURE, a, b, UnitsTypes.PRESSURE, UnitsTypes.PRESSURE_RATE, UnitsTypes.TIME));
            return compare;
        }
        public IEnumerable<AuditTrailEntryType> CompareTemperatureRamps(string label, RampControl a, RampControl b)
        {
            return CompareRamps(label, a, b, UnitsTypes.TEMPERATURE, UnitsTypes.TEMPERATURE_RATE, UnitsTypes.TIME);
        }
        public ParameterType[] FmtTemperatureRampX(string label, RampControl ramp)
        {
            return FmtRampX(label, ramp, UnitsTypes.TEMPERATURE, UnitsTypes.TEMPERATURE_RATE, UnitsTypes.TIME);
        }

        public IEnumerable<AuditTrailEntryType> ReportAddedAuditTrail()
        {
            // The whole current report section is logged as added entries. A component that
            // returns null from ReportParametersX yields an empty list.
            return ReportSectionAdded(string.Empty, ReportParametersX());
        }
        internal static IEnumerable<AuditTrailEntryType> ReportSectionAdded(string label, SectionType section)
        {
            List<AuditTrailEntryType> list = new List<AuditTrailEntryType>();
            if (null != section)
            {
                // Each nesting level prepends its parent's name, separated by a space. At the top
                // level the label is empty, so names start with a space.
                string name = label + " " + section.Name;
                if (null != section.Section && section.Section.Length > 0)
                    foreach (SectionType t in section.Section)
                        list.AddRange(ReportSectionAdded(name, t));

                if (null != section.Parameter && section.Parameter.Length > 0)
                    foreach (var p in section.Parameter)
                        list.Add(ReportParameterAdded(name, p));

                // The order is sub-sections, then parameters, then tables, and the audit entries
                // follow the same order.
                if (null != section.Table && section.Table.Length > 0)
                    foreach (var p in section.Table)
                        list.AddRange(ReportTableAdded(name, p));
            }
            return list;
        }
        internal static IEnumerable<AuditTrailEntryType> ReportTableAdded(string name, TableType t)
        {
            List<AuditTrailEntryType> list = new List<AuditTrailEntryType>();
            string s = name + " " + t.Name;
            if (null != t.Row && t.Row.Length > 0)
                foreach (RowType r in t.Row)
                    list.AddRange(ReportRowAdded(s, r));
            return list;
        }
        internal static IEnumerable<AuditTrailEntryType> ReportRowAdded(string name, RowType r)
        {
            List<AuditTrailEntryType> list = new List<AuditTrailEntryType>();
            // The row index is appended to the name so that each parameter in a table row is told
            // apart in the audit trail.
            string s = name + " " + r.RowIndex.ToString();
            if (null != r.Parameter && r.Parameter.Length > 0)
                foreach (ParameterType p in r.Parameter)
                    list.Add(ReportParameterAdded(s, p));
            return list;
        }
        internal static AuditTrailEntryType ReportParameterAdded(string name, ParameterType p)
        {
            string label = name + " " + p.Name;
            // A missing unit becomes empty, but the separating space before it is always added.
            string units = string.IsNullOrEmpty(p.Unit) ? string.Empty : p.Unit;
            return new AuditTrailEntryType(OperationEnum.Added,
                string.Format(u18N.FMT_AUDIT_TRAIL_ADDED,
                label, p.Value + " " + units));
        }

        public IEnumerable<AuditTrailEntryType> CompareRamps(string rampName,
            RampControl a, RampControl b, 
            UnitsTypes valUnitType, UnitsTypes rateUnitType, UnitsTypes timeUnitType)
        {
            List<AuditTrailEntryType> compare = new List<AuditTrailEntryType>();
            // This is a reference comparison, so it is true when both are the same instance or
            // both are null. Two equal but separate ramps still go through the full comparison
            // below.
            if (a == b) return compare;

            // With exactly one side null, only the steps below are reported, as added or removed.
            if (null != a && null != b)
            {
                GasChromatograph.ListAccumulate(compare, AuditTrailEntryType.CompareOnOffSetpoints(rampName, a.State, b.State));
                GasChromatograph.ListAccumulate(compare, AuditTrailEntryType.CompareInitialRampSetpoints(rampName,
                    a.InitialValue, a.InitialHoldTime, 
                    b.InitialValue, b.InitialHoldTime,
                    valUnitType, timeUnitType));
                GasChromatograph.ListAccumulate(compare, AuditTrailEntryType.CompareDoubleSetpoints(
                    string.Format("{0} {1}", rampName, u18N.POST_RUN), a.PostRunValue, b.PostRunValue, valUnitType));
            }

            // A missing ramp or a missing step array counts as zero steps. The loop then treats
            // every step of the other side as added or removed.
            int aLen = null == a ? 0 : null == a.Ramp ? 0 : a.Ramp.Length;
            int bLen = null == b ? 0 : null == b.Ramp ? 0 : b.Ramp.Length;
            // The loop runs over the longer list. For example, with aLen = 2 and bLen = 3, steps 1
            // and 2 are compared pairwise and step 3 is passed with null on the a side.
            int len = Math.Max(aLen, bLen);
            for (int i = 0; i < len; i++)
            {
                // Step names are 1-based for the audit trail, so index 0 becomes "Name[1]".
                string name = rampName + "[" + (i + 1).ToString() + "]";
                // Steps past the end of a are passed as null to mark them as present only in b.
                // The branch below does the same for b.
                if (i >= aLen)
                    GasChromatograph.ListAccumulate(compare, AuditTrailEntryType.CompareRampSetpoints(name, null, b.Ramp[i],
                        valUnitType, rateUnitType, timeUnitType));
                else if (i >= bLen)
                    GasChromatograph.ListAccumulate(compare, AuditTrailEntryType.CompareRampSetpoints(name, a.Ramp[i], null, 
                        valUnitType, rateUnitType, timeUnitType));
                else
                    GasChromatograph.ListAccumulate(compare, AuditTrailEntryType.CompareRampSetpoints(name, a.Ramp[i], b.Ramp[i],
                        valUnitType, rateUnitType, timeUnitType));
            }
            return compare;
        }

        public ParameterType[] FmtRampX(string rampName, RampControl ramp,
            UnitsTypes valUnitType, UnitsTypes rateUnitType, UnitsTypes timeUnitType)
        {
            List<ParameterType> list = new List<ParameterType>();
            if (null != ramp)
            {
                // Both this entry and the initial-value entry share the name "<ramp> Program", so
                // the state and the initial values appear under one label.
                list.Add(new ParameterType(rampName + " " + u18N.PROGRAM, null, ramp.State == OnOffState.On ? u18N.ON : u18N.OFF));
                list.Add(new ParameterType(rampName + " " + u18N.PROGRAM, null,
                    string.Format(u18N.FMT_RAMP_INIT_EX, 
                        Units.RawToFormat(ramp.InitialValue, valUnitType), 
                        Units.RawToFormat(ramp.InitialHoldTime, timeUnitType))));

                if (null != ramp.Ramp)
                {
                    int index = 0;
                    string name = rampName;
                    foreach (RampSpec spec in ramp.Ramp)
                    {
                        // A single step keeps the plain ramp name. With several steps each gets
                        // "name#n", with n starting at 1.
                        if (ramp.Ramp.Length > 1)
                            name = rampName + "#" + Convert.ToString(++index);

                        list.Add(new ParameterType(name, null,
                            string.Format(u18N.FMT_RAMP_RAMP_EX,
                                Units.RawToFormat(spec.Rate, rateUnitType),
                                Units.RawToFormat(spec.Next, valUnitType),
                                Units.RawToFormat(spec.HoldTime, timeUnitType))));
                    }
                }
                // The post-run parameters come from theGC, so that property must be set before
                // calling, even though the ramp itself is non-null.
                list.AddRange(theGC.FormatPostRunX(ramp.PostRunValue, valUnitType));
            }
            return list.ToArray();
        }

        /// <summary>
        /// Foramt a parameter with value/rate/time tuples for temperature and pneumatics
        /// </summary>
        /// <param name="rampname"></param>
        /// <param name="ramp"></param>
        /// <param name="valunit"></param>
        /// <param name="rateunit"></param>
        /// <param name="timeunit"></param>
        /// <returns></returns>
        public string fmtRampEx(string rampname, RampControl ramp,
            UnitsTypes valUnitType, UnitsTypes rateUnitType, UnitsTypes timeUnitType)
        {
          System.Text.StringBuilder strBldr = new System.Text.StringBuilder();
          if (null != ramp)
          {
            try
            {
                // A value of -1 suppresses the value part, so this line shows only the program's
                // On/Off state.
                strBldr.AppendLine(FormatOnOffValEx(rampname + " " + u18N.PROGRAM, ramp.State, -1, UnitsTypes.None, false));
              strBldr.AppendLine (
                  string.Format(u18N.FMT_RAMP_INIT_EX, 
                    Units.RawToFormat(ramp.InitialValue, valUnitType), 
                    Units.RawToFormat(ramp.InitialHoldTime, timeUnitType)));

              if (null != ramp.Ramp)
              {
                int index = 0;
                foreach (RampSpec spec in ramp.Ramp)
                {
                  // Steps are numbered "#1", "#2", and so on only when there is more than one. The
                  // number is prefixed directly onto the step line.
                  if (ramp.Ramp.Length > 1)
                    strBldr.Append("#" + Convert.ToString(++index));

                  strBldr.AppendLine(
                    string.Format(u18N.FMT_RAMP_RAMP_EX,
                      Units.RawToFormat(spec.Rate, rateUnitType),
                      Units.RawToFormat(spec.Next, valUnitType), 
                      Units.RawToFormat(spec.HoldTime, timeUnitType)));
                }
              }
              // This needs theGC to be set. If it is null, the exception is swallowed and the
              // post-run line is omitted.
              strBldr.Append (theGC.FormatPostRun (ramp.PostRunValue, valUnitType));
            }
            catch { } //If some of our data is not populated, we may throw an exception. don't worry and just return the string we have.
          }
          return strBldr.ToString();
        }

        /// <summary>
        /// Utility function to format a parameter which has an on/off state and can have an associated value
        /// </summary>
        /// <param name="Param">parameter label</param>
        /// <param name="state">On or Off</param>
        /// <param name="value">Numerical value of the parameter</param>
        /// <param name="unit">Unit enumeration for parameter value (not displayed if value=-1)</param>
        /// <returns>Formatted string</returns>
        public static string FormatOnOffValEx(string Param, OnOffState state, double value, UnitsTypes unit, bool displayUnit = true)
        {
            try
            {
                string onOffStr;
                if (state == OnOffState.On)
                    onOffStr = u18N.ON;
                else
                    onOffStr = u18N.OFF;

                string line = Utility.CompensateForUnicodeHalfWidth(Param, REPORT_COLUMN1_WIDTH);
                line += onOffStr;

                if (onOffStr == u18N.ON && value != -1)//if this is on and a value is present - or if its not a value type param.
                {
                    // if the parameter value is OFF, the value shouldn't be displayed.
                    String valStr = Units.RawToFormat(value, unit, displayUnit);
                    line += "    " + valStr;
                }
                return line;
            }
            catch
            {
                return null;
            }
        }

        public static string Format_One_ParamEx(string label, double value, UnitsTypes unit, bool displayUnit)
        {
            string line = null;
            string strValue = null;
            try
            {
                // The unit is never included in strValue. It is appended separately below only
                // when displayUnit is set.
                strValue = Units.RawToFormat(value, unit, false);
                line = Utility.CompensateForUnicodeHalfWidth(label, REPORT_COLUMN1_WIDTH);
                line += strValue.ToString();
                if(displayUnit)
                    line += " " + Units.DisplayUnits(unit);
            }
            catch { }
            return line;
        }

        public static string Format_One_Param_XML(ParameterType param, bool displayUnit)
        {
            string line = null;
            string strValue = null;
            try
            {
                strValue = param.Value;
                line = Utility.CompensateForUnicodeHalfWidth(param.Name, REPORT_COLUMN1_WIDTH);
                // A null param or a null Value makes this return null or only the padded name,
                // because the exception is swallowed.
                line += strValue.ToString();
                if (displayUnit)
                    line += " " + param.Unit;
            }
            catch { }
            return line;
        }

        public virtual IEnumerable<AuditTrailEntryType> GetAuditTrail(GCComponent other)
        {
            // The base implementation reports no differences. Derived components override this to
            // compare their settings with another instance.
            List<AuditTrailEntryType> trail = new List<AuditTrailEntryType>();

            return trail;
        }
        public void TestFormatting()
        {
            this.ReportParameters();
            // This throws if a component returns null from ReportParametersX.
            this.ReportParametersX().ToFormattedString();
        }


        public static string Format_P1_Sep_P2(string label, double p1, UnitsTypes u1,
            string separator, double p2, UnitsTypes u2)
        {
            StringBuilder strBldr = new StringBuilder();
            strBldr.Append(Format_One_ParamEx(label, p1, u1, true));
            // Only the first value goes through the padded label column. The separator and the
            // second value follow on the same line with their units.
            strBldr.AppendFormat(" {0} {1}", separator, Units.RawToFormat(p2, u2, true));
            return strBldr.ToString();
        }
        public static string FormatOnOffEx_Sep_P2(string label, OnOffState state, double p1, UnitsTypes u1,
            string separator, double p2, UnitsTypes u2)
        {
            StringBuilder strBldr = new StringBuilder();
            // If the state is Off or p1 is -1, the first value is omitted, but the separator and
            // p2 are still appended.
            strBldr.Append(FormatOnOffValEx(label, state, p1, u1, true));
            strBldr.AppendFormat(" {0} {1}", separator, Units.RawToFormat(p2, u2, true));
            return strBldr.ToString();
        }

        public static void ReportDeterminesReadiness(bool determinesReadinessFlag, ref StringBuilder sb)
        {
            // Text is added only when the component is excluded from readiness. Otherwise sb stays
            // unchanged.
            if (false == determinesReadinessFlag)
                sb.AppendLine(u18N.FMT_ExcludeFromReadiness);
        }

        public static ParameterType ReportDeterminesReadinessX(bool determinesReadinessFlag)
        {
            if (false == determinesReadinessFlag)
                return new ParameterType()
                {
                    ID = "ExcludeFromReadiness",
                    Name = string.Empty,
                    Value = u18N.FMT_ExcludeFromReadiness
                };
            // Null means the component is not excluded, so callers have to skip adding a
            // parameter.
            return null;
        }

        #endregion Protected Utility Functions

        /// <summary>
        /// Holds the label table for one component. Keys are CPF_LABEL_ID values, with each
        /// translated label stored one key above its English one.
        /// </summary>
        public class CPLabel
        {
            private Dictionary<int, string> m_labels;
            private CPLabel() { }
            public CPLabel(Dictionary<int, string> labels)
            {
                m_labels = labels;
            }

            public Dictionary<int, string> Labels
            {
                get { return m_labels; }
                set { m_labels = value; }
            }

            public string Get(int key)
            {
                // With no label table there is nothing to look up, so callers get null rather than
                // an exception.
                if (null == m_labels)
                {
                    return null;
                }
                string strRetval = null;
                switch (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "zh":
                        // use translated version of label
                        m_labels.TryGetValue(key + 1, out strRetval);
                        break;
                    default:
                        // use English version of label
                        break;
                }
                // This catches both a non-Chinese culture and a missing translated entry, so the
                // English label at key is the fallback. It returns null only when neither key is
                // present.
                if (null == strRetval)
                {
                    // use English version of label
                    m_labels.TryGetValue(key, out strRetval);
                }
                return strRetval;
            }

            public string Get(CPF_LABEL_ID id)
            {
                // This uses the enum's numeric value, so the pairing rule in Get(int) depends on
                // the enum order staying as it is.
                return Get((int)id);
            }
        }

        /// <summary>
        /// Identifies the unique CPF Label assignments for each of the installable components.
        /// </summary>
        /// <remarks>
        /// For each component which can have a label applied to it, there are two or three
        /// labels numbered sequencially.  The first label is always an <em>English</em> label
        /// such as "<em>F INLET</em>", while the corresponding second 
        /// label contains the same information ("<em>F INLET</em>", but appropriately
        /// transalted).  
        /// 
        /// Some CPF Label, such as <see cref="F_Det_Signal1"/> have three labels: <code>"FID 1"</code>, 
        /// <code>"FID 1 Signal"</code>, and <code>"FID 1 Sensor"</code> repsectively ... all each 
        /// with their translated counterparts.
        /// </remarks>
        /// <seealso cref="CPLabel"/>
        public enum CPF_LABEL_ID : int
        {
            /// <summary>
            /// Used to indicate that no labelling is desired.
            /// </summary>
            /// <remarks>No label for Front Inlet</remarks>
            NoLabel = 0,
            /// <remarks>English label for front "Inlet"</remarks>
            Title_F_Inlet,
            /// <remarks>Translated label for front "Inlet"</remarks>
            C_Title_F_Inlet,
            /// <remarks>English label for back (or middle) "Inlet"</remarks>
            Title_B_Inlet,
            /// <remarks>Translated label for back (or middle) "Inlet"</remarks>
            C_Title_B_Inlet,
            /// <remarks>English label for front "FID 1"</remarks>
            Title_F_Det,
            /// <remarks>Translated label for front "FID 1"</remarks>
            C_Title_F_Det,
            /// <remarks>English label for back "FID 2"</remarks>
            Title_B_Det,
            /// <remarks>Translated label for back "FID 2"</remarks>
            C_Title_B_Det,
            /// <remarks>English label for auxillary ECD detector.</remarks>
            Title_A_Det,
            /// <remarks>Translated label for auxillary ECD detector.</remarks>
            C_Title_A_Det,
            /// <remarks>English label for auxillary ECD detector.</remarks>
            Title_A_Det2,
            /// <remarks>Translated label for auxillary ECD detector.</remarks>
            C_Title_A_Det2,
            /// <remarks>English label for auxillary heater 1.</remarks>
            Title_AuxHeat1,
            /// <remarks>Translated label for auxillary heater 1.</remarks>
            C_Title_AuxHeat1,
            /// <remarks>English label for auxillary heater 2.</remarks>
            Title_AuxHeat2,
            /// <remarks>Translated label for auxillary heater 2.</remarks>
            C_Title_AuxHeat2,
            /// <remarks>English label for auxillary heater 3.</remarks>
            Title_AuxHeat3,
            /// <remarks>Translated label for auxillary heater 3.</remarks>
            C_Title_AuxHeat3,
            /// <remarks>English label for front detector (FID 1) "Signal1".</remarks>
            F_Det_Signal1,
            /// <remarks>Translated label for front detector (FID 1) "Signal1".</remarks>
            C_F_Det_Signal1,
            /// <remarks>English label for front detector (FID 1) "Signal2".</remarks>
            F_Det_Signal2,
            /// <remarks>Translated label for front detector (FID 1) "Signal2".</remarks>
            C_F_Det_Signal2,
            /// <remarks>English label for front detector (FID 1) "Gas1".</remarks>
            F_Det_Gas1,
            /// <remarks>Translated label for front detector (FID 1) "Gas1".</remarks>
            C_F_Det_Gas1,
            /// <remarks>English label for front detector (FID 1) "Gas2".</remarks>
            F_Det_Gas2,
            /// <remarks>Translated label for front detector (FID 1) "Gas2".</remarks>
            C_F_Det_Gas2,
            /// <remarks>English label for back detector (FID 2) "Signal1".</remarks>
            B_Det_Signal1,
            /// <remarks>Translated label for back detector (FID 2) "Signal1".</remarks>
            C_B_Det_Signal1,
            /// <remarks>English label for back detector (FID 2) "Signal2".</remarks>
            B_Det_Signal2,
            /// <remarks>Translated label for back detector (FID 2) "Signal2".</remarks>
            C_B_Det_Signal2,
            /// <remarks>English label for back detector (FID 2) "Gas1".</remarks>
            B_Det_Gas1,
            /// <remarks>Translated label for back detector (FID 2) "Gas1".</remarks>
            C_B_Det_Gas1,
            /// <remarks>English label for back detector (FID 2) "Gas2".</remarks>
            B_Det_Gas2,
            /// <remarks>Translated label for back detector (FID 2) "Gas2".</remarks>
            C_B_Det_Gas2,
            /// <remarks>English label for auxillary ECD detector "Signal".</remarks>
            A_Det_Signal,
            /// <remarks>Translated label for auxillary ECD detector "Signal".</remarks>
            C_A_Det_Signal,
            /// <remarks>English label for auxillary ECD detector "Gas2".</remarks>
            A_Det_Gas2,
            /// <remarks>Translated label for auxillary ECD detector "Gas2".</remarks>
            C_A_Det_Gas2,
            /// <remarks>English label for auxillary ECD2 detector "Signal".</remarks>
            A2_Det_Signal,
            /// <remarks>Translated label for auxillary ECD2 detector "Signal".</remarks>
            C_A2_Det_Signal,
            /// <remarks>English label for D-PCM "APC 1".</remarks>
            Apc1,
            /// <remarks>Translated label for D-PCM "APC 1".</remarks>
            C_Apc1,
            /// <remarks>English label for D-PCM "APC 2".</remarks>
            Apc2,
            /// <remarks>Translated label for D-PCM "APC 2".</remarks>
            C_Apc2,
            /// <remarks>English label for D-PCM "APC 3".</remarks>
            Apc3,
            /// <remarks>Translated label for D-PCM "APC 3".</remarks>
            C_Apc3,
            /// <remarks>English label for D-PCM "APC 4".</remarks>
            Apc4,
            /// <remarks>Translated label for D-PCM "APC 4".</remarks>
            C_Apc4,
            /// <remarks>English label for D-PCM "APC 5".</remarks>
            Apc5,
            /// <remarks>Translated label for D-PCM "APC 5".</remarks>
            C_Apc5,
            /// <remarks>English label for D-PCM "APC 6".</remarks>
            Apc6,
            /// <remarks>Translated label for D-PCM "APC 6".</remarks>
            C_Apc6,
            /// <remarks>English label for D-PCM "APC 7".</remarks>
            Apc7,
            /// <remarks>Translated label for D-PCM "APC 7".</remarks>
            C_Apc7,
            /// <remarks>English label for D-PCM "APC 8".</remarks>
            Apc8,
            /// <remarks>Translated label for D-PCM "APC 8".</remarks>
            C_Apc8,
            /// <remarks>English label for D-PCM "APC 9".</remarks>
            Apc9,
            /// <remarks>Translated label for D-PCM "APC 9".</remarks>
            C_Apc9,
            /// <remarks>English label for "PCM A".</remarks>
            PcmA,
            /// <remarks>Translated label for "PCM A".</remarks>
            C_PcmA,
            /// <remarks>English label for "PCM B".</remarks>
            PcmB,
            /// <remarks>Translated label for "PCM B".</remarks>
            C_PcmB,
            /// <remarks>English label for "PCM C".</remarks>
            PcmC,
            /// <remarks>Translated label for "PCM C".</remarks>
            C_PcmC,
            /// <remarks>English label for "PCM A" AUX.</remarks>
            PcmAAux,
            /// <remarks>Translated label for "PCM A" AUX.</remarks>
            C_PcmAAux,
            /// <remarks>English label for "PCM B" AUX.</remarks>
            PcmBAux,
            /// <remarks>Translated label for "PCM B" AUX.</remarks>
            C_PcmBAux,
            /// <remarks>English label for "PCM C" AUX.</remarks>
            PcmCAux,
            /// <remarks>Translated label for "PCM C" AUX.</remarks>
            C_PcmCAux,
            /// <summary>Internal use only.</summary>
            LastLabel
        };
    } // public abstract class GCComponent
}
