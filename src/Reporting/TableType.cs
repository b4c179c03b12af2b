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
    public partial class TableType
    {

        private string nameField;

        private string idField;

        private RowType[] rowField;

        public TableType() { }

        public TableType(RampControl ramp, QPInfo valueUnits, QPInfo rateUnits) : this()
        {
            //create one row for each ramp step
            List<RowType> rows = new List<RowType>();
            int i = 0;
            foreach (RampSpec spec in ramp.Ramp)
            {
                rows.Add(new RowType() {
                    RowIndex = i++,
                    Parameter = new ParameterType[] {
                        new ParameterType() { ID = "RATE", Name = u18N.RATE, Unit = rateUnits.DisplayUnits, Value = rateUnits.FormatDisplay( spec.Rate, false ) },
                        new ParameterType() { ID = "NEXT", Name = u18N.VALUE, Unit = valueUnits.DisplayUnits, Value = valueUnits.FormatDisplay(spec.Next, false) },
                        new ParameterType() { ID = "HOLD", Name = u18N.HOLD_TIME, Unit = Agilent.Analytical.UIShared.Units.TimeUnits.DisplayUnits, Value = Agilent.Analytical.UIShared.Units.TimeUnits.FormatDisplay (spec.HoldTime, false)  }
                    }
                });
            }
            this.Row = rows.ToArray();
        }

        public IEnumerable<AuditTrailEntryType> AddedTable(bool addHeader = false, string header=null)
        {
            if (!addHeader) header = string.Empty;
            List<AuditTrailEntryType> entries = new List<AuditTrailEntryType>();
            if (this.Row != null)
            {
                foreach (RowType row in this.Row)
                {
                    entries.AddRange(row.AddedRow(header + Name));
                }
            }
            return entries;
        }


        public string ToFormattedString()
        {
            StringBuilder tmp = new StringBuilder();
            tmp.AppendLine(this.Name);
            if (this.Row != null && this.Row.Length > 0)
            {
                int index = 0;
                foreach (RowType row in this.Row)
                {
                    ++index;
                    if (row != null)
                    {
                        tmp.Append(row.ToFormattedString("#" + System.Convert.ToString(index)));
                    }
                }
            }
            return tmp.ToString();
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

        [System.Xml.Serialization.XmlElementAttribute("Row")]
        public RowType[] Row
        {
            get
            {
                return this.rowField;
            }
            set
            {
                this.rowField = value;
            }
        }
    }
}
