using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using Agilent.Analytical.WS7890.Client;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using Agilent.Analytical.GC7890.GCModel.AuditTrail;

namespace Agilent.Analytical.GC7890.GCModel.Reporting
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportType : SectionType
    {

        private string moduleDisplayNameField;

        private string moduleTypeField;

        private string schemaVersionField;

        public List<ParameterType> Flatten()
        {
            List<ParameterType> flatList = new List<ParameterType>();
            AddSections(this.ID, this.Name, flatList);
            return flatList;
        }

        public ReportType() : base()
        {
            this.schemaVersionField = "1.0.0.0";
        }

        public string ModuleDisplayName
        {
            get
            {
                return this.moduleDisplayNameField;
            }
            set
            {
                this.moduleDisplayNameField = value;
            }
        }

        public string ModuleType
        {
            get
            {
                return this.moduleTypeField;
            }
            set
            {
                this.moduleTypeField = value;
            }
        }


        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string schemaVersion
        {
            get
            {
                return this.schemaVersionField;
            }
            set
            {
                this.schemaVersionField = value;
            }
        }
    }
}
