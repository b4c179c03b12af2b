using System;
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
    public partial class ParameterType
    {
        private string nameField;

        private string idField;

        private string unitField;

        private string valueField;
        internal AuditTrailEntryType ParameterAdded(string location)
        {
            return new AuditTrailEntryType(OperationEnum.Added, 
                  string.Format(u18N.FMT_AUDIT_TRAIL_ADDED, 
                   location + " " + Name, Value + Unit));
        }

        public string ToFormattedString()
        {
            return GCComponent.Format_One_Param_XML(this, !string.IsNullOrEmpty(Unit));
        }

        public string ToShortFormattedString()
        {
            return string.Format("{0} {1} {2}", Name, Value, !string.IsNullOrEmpty(Unit) ? Unit : string.Empty);
        }

        public static ParameterType ParameterOnOff(string id, OnOffState state, double value = -1, UnitsTypes units = default(UnitsTypes))
        {
            try
            {
                string stateValue = (state == OnOffState.on?u18N.ON:u18N.OFF);

                if (stateValue == u18N.ON && !(value == -1))
                {
                    string valueWithUnits = Agilent.Analytical.UIShared.Units.RawToFormat(value, units, false);
                    stateValue += ("    " + valueWithUnits);
                }
                return new ParameterType(id, units == UnitsTypes.unitless || state != OnOffState.on? null: Agilent.Analytical.UIShared.Units.DisplayUnits(units) , stateValue);
            }
            catch
            {
                return null;
            }
        }

        public ParameterType(string id, double p1, UnitsTypes u1, string seperator, double p2, UnitsTypes u2)
        {
            this.ID = id;
            this.Value = Agilent.Analytical.UIShared.Units.RawToFormat(p1, u1, true);
            this.Value = String.Format("{0} {1} {2}", Value, seperator, Agilent.Analytical.UIShared.Units.RawToFormat(p2, u2, true));
            Name = u18N.ResourceManager.GetString(ID);
            this.Unit = string.Empty;
            if (String.IsNullOrEmpty(Name)) { Name = id; }
        }
        
        public static ParameterType ParameterOnOff_Sep_P2(string id, OnOffState state, double p1, UnitsTypes u1, string seperator,  double p2, UnitsTypes u2)
        {
            ParameterType returnValue = ParameterOnOff(id, state, p1, u1);
            returnValue.Value = String.Format("{0} {1} {2}", returnValue.Value, seperator, Agilent.Analytical.UIShared.Units.RawToFormat(p2, u2, true));
            return returnValue;
        }


        public ParameterType (string id, string unit, string value) {
            this.ID = id;
            this.Unit = unit;
            if (Unit == null) Unit = string.Empty;
            this.Value = value;
            Name = u18N.ResourceManager.GetString(ID);
            if(String.IsNullOrEmpty(Name)){ Name = id; }
        }

        public ParameterType (string id, UnitsTypes unit, double value ) {
            this.ID = id;
            this.Unit = unit == UnitsTypes.unitless? string.Empty: Agilent.Analytical.UIShared.Units.DisplayUnits (unit);
            this.Value= Agilent.Analytical.UIShared.Units.RawToFormat (value, unit, false);
            Name = u18N.ResourceManager.GetString(ID);
            if (String.IsNullOrEmpty(Name)) { Name = id; }
        }
        
        public ParameterType (string id, string value) {
            this.ID = id;
            this.Unit = string.Empty;
            this.Value= value;
            Name = u18N.ResourceManager.GetString(ID);    
            if (String.IsNullOrEmpty(Name)) { Name = id; }
        }
        public ParameterType() { }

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

        public string Unit
        {
            get
            {
                return this.unitField;
            }
            set
            {
                this.unitField = value;
            }
        }

        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }
}
