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
using Agilent.Analytical.GC7890.GCModel.AuditTrail;

namespace Agilent.Analytical.GC7890.GCModel.Reporting
{
    [Serializable()]
    [DesignerCategory("code")]
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class RowType
    {

        private int rowIndexField;

        private ParameterType[] parameterField;

        internal static RowType CreateRunEventRow(int rowIndex, string time, string runevent, string position, string setpoint)
        {
            RowType row = new RowType();
            row.RowIndex = rowIndex;
            ParameterType p1 = new ParameterType("TIME", u18N.minute, time);
            ParameterType p2 = new ParameterType("EVENT", string.Empty, runevent);
            ParameterType p3 = new ParameterType("POSITION", string.Empty, position);
            ParameterType p4 = new ParameterType("SETPOINT", string.Empty, setpoint);
            row.Parameter = new ParameterType[] {p1, p2, p3, p4 };
            return row;
        }

        
        internal static RowType CreateSignalEventRow(int rowIndex, SignalTimeTableRow entry, double hz, GasChromatograph theGC)
        {
             RowType  row = new RowType();
             row.RowIndex = rowIndex;
            ParameterType p1 = new ParameterType("TIME", u18N.minute, Math.Round((entry.Time / (60 * hz)) , 3).ToString());
            ParameterType p2 = new ParameterType("EVENT", null, theGC.SignalEventDisplay(entry.Event));
            row.Parameter = new ParameterType[2] { p1, p2};
            return row;

        }

        public IEnumerable<AuditTrailEntryType> AddedRow(string tableName)
        {
            List<AuditTrailEntryType> entries = new List<AuditTrailEntryType>();
            string location = tableName + "[" + (this.RowIndex + 1).ToString() + "]";
            foreach (ParameterType param in this.Parameter)
            {
                entries.Add(param.ParameterAdded(location));
            }
            return entries;
        }
        public string ToFormattedString(string tableName)
        {
            StringBuilder tmp = new StringBuilder();
            if (this.Parameter != null && this.Parameter.Length > 0)
            {
                foreach (ParameterType pt in this.Parameter)
                {
                    if (pt != null)
                    {
                        string name = pt.Name;
                        pt.Name = tableName + " "  + name;
                        tmp.AppendLine(pt.ToFormattedString());
                        pt.Name = name;
                        
                    }
                }
            }
            return tmp.ToString();
        }

        public RowType() { }

        public int RowIndex
        {
            get
            {
                return this.rowIndexField;
            }
            set
            {
                this.rowIndexField = value;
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
    }
}
