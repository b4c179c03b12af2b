using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using Agilent.Analytical.WS7890.Client;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using Agilent.Analytical.UIShared;

namespace Agilent.Analytical.GC7890.GCModel.Reporting
{
    [Serializable()]
    [DesignerCategory("code")]
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class SectionType
    {

        private string nameField;

        private string idField;

        private SectionType[] sectionField;

        private ParameterType[] parameterField;

        private TableType[] tableField;

        private static readonly string separator = ".";

        /// <summary>
        /// create an id for a section/subsection.  This would be used to create a unique id for audit log
        /// </summary>
        public static string AppendID(string prefix, string id)
        {
            return prefix + SectionType.separator + id;
        }

        public static string AppendName(string prefix, string name)
        {
            return prefix + ": " + name;
        }

        public void AddSections(string prefix, string name, List<ParameterType> flatList)
        {
            AddParameters(prefix, name, flatList, this.Parameter);
            if (!Utility.IsNullOrEmpty(this.Table))
            {
                string tableid,tablename,rowid,rowname;
                foreach(TableType table in this.Table){
                    //derive the table id and table name
                    tableid = AppendID(prefix, table.ID);
                    tablename = AppendName(name, table.Name);
                    foreach(RowType row in table.Row){
                        rowid = System.Convert.ToString(row.RowIndex);
                        rowname = string.Format ("{0}({1})", tablename, rowid);
                        AddParameters(AppendID(tableid, rowid), rowname, flatList, row.Parameter);
                   
                    }
                    
                }
            }
            if(!Utility.IsNullOrEmpty(Section)){
                foreach (SectionType theSection in this.Section) {
                    theSection.AddSections(AppendID(prefix, theSection.ID), AppendName(name, theSection.Name),  flatList);
                }
            }
        }

        public void AddParameters (string prefix, string name, List<ParameterType> flatList, ParameterType[] newPts)
        {
            if(Utility.IsNullOrEmpty(newPts)){
                return;
            }
            foreach (ParameterType param in newPts)
            {
                flatList.Add( new ParameterType () {
                    ID = AppendID(prefix, param.ID),
                    Name = AppendName(name, param.Name),
                    Unit = param.Unit,
                    Value = param.Value
                });
                
            }

        }
        /// <summary>
        /// print the category and all of its child
        /// </summary>
        public string ToSingleLineFormattedString()
        {
            StringBuilder tmp = new StringBuilder();
            tmp.Append (this.Name);
            tmp.Append(" ");
            if (this.Section != null && this.Section.Length > 0)
            {
                foreach (SectionType section in this.Section)
                {
                    if (section != null)
                    {
                        tmp.Append(section.ToSingleLineFormattedString());
                        tmp.Append(" ");
                    }
                }
            }
            if (this.Parameter != null && this.Parameter.Length > 0)
            {
                foreach (ParameterType pt in this.Parameter)
                {
                    if (pt != null)
                    {
                        tmp.Append(pt.ToShortFormattedString ());
                        tmp.Append(", ");
                    }
                }
            }
            
            return tmp.ToString();
        }

        /// <summary>
        /// print the category and all of its child
        /// </summary>
        public string ToFormattedString()
        {
            StringBuilder tmp = new StringBuilder();
            tmp.AppendLine (this.Name);
            if (this.Section != null && this.Section.Length > 0)
            {
                foreach (SectionType section in this.Section)
                {
                    if (section != null)
                    {
                        tmp.AppendLine(section.ToFormattedString());
                    }
                }
            }
            if (this.Parameter != null && this.Parameter.Length > 0)
            {
                foreach (ParameterType pt in this.Parameter)
                {
                    if (pt != null)
                    {
                        tmp.AppendLine(pt.ToFormattedString());
                    }
                }
            }
            if (this.Table != null && this.Table.Length > 0)
            {
                foreach (TableType table in this.Table)
                {
                    if (table != null)
                    {
                        tmp.AppendLine(table.ToFormattedString());
                    }
                }
            }
            return tmp.ToString();
        }

        public SectionType() { }

        public SectionType(string id)
        {
            this.ID = id;
            this.Name = u18N.ResourceManager.GetString(this.ID);
            if (String.IsNullOrEmpty(Name)) { Name = id; }
        }

        public SectionType(string id, RampControl ramp, QPInfo valueUnits, QPInfo rateUnits, bool hasPostRun) : this(id)
        {
            if (ramp == null)
            {
                return;
            }
            List<ParameterType> pts = new List<ParameterType>();
            pts.Add(new ParameterType() { ID = "STATE", Name=u18N.SETPOINT, Value=(ramp.State == OnOffState.on?u18N.ON:u18N.OFF)});
            pts.Add(new ParameterType() { ID = "INITIAL", Name = u18N.INITIAL, Unit = valueUnits.DisplayUnits, Value = valueUnits.FormatDisplay(ramp.InitialValue, false) });
            pts.Add(new ParameterType() { ID = "HOLD", Name = u18N.HOLD_TIME, Unit = Agilent.Analytical.UIShared.Units.TimeUnits.DisplayUnits, Value = Agilent.Analytical.UIShared.Units.TimeUnits.FormatDisplay(ramp.InitialHoldTime, false) });
            if (hasPostRun) pts.Add(new ParameterType() { ID = "POSTRUN", Name = u18N.POST_RUN, Unit = valueUnits.DisplayUnits, Value = valueUnits.FormatDisplay(ramp.PostRunValue, false) });
            Parameter = pts.ToArray();

            //add table
            if (Utility.IsNullOrEmpty(ramp.Ramp))
            {
                return;
            }
            Table = new TableType[] { new TableType(ramp, valueUnits, rateUnits) };
            Table[0].ID = "RAMP";
            Table[0].Name = u18N.PROGRAM;
        }

        public static SectionType MakePneumaticSection(ColumnFlowModeEnum mode, RampControl  ramp)
        {
            if(Utility.IsFlowControl(mode)){
                return new SectionType("FLOW", ramp, Agilent.Analytical.UIShared.Units.FlowUnits, Agilent.Analytical.UIShared.Units.FlowChangeUnits, true);
            }
            return new SectionType("PRESSURE", ramp, Agilent.Analytical.UIShared.Units.PressureUnits, Agilent.Analytical.UIShared.Units.PressureChangeUnits, true);
        }

        public static SectionType MakeTemperatureSection(RampControl ramp)
        {
            return new SectionType("TEMPERATURE", ramp, Agilent.Analytical.UIShared.Units.TemperatureUnits, Agilent.Analytical.UIShared.Units.TemperatureChangeUnits, true);
        }

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public string ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Section")]
        public SectionType[] Section
        {
            get
            {
                return this.sectionField;
            }
            set
            {
                this.sectionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Parameter")]
        public ParameterType[] Parameter
        {
            get
            {
                return this.parameterField;
            }
            set
            {
                this.parameterField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Table")]
        public TableType[] Table
        {
            get
            {
                return this.tableField;
            }
            set
            {
                this.tableField = value;
            }
        }
    }
}
