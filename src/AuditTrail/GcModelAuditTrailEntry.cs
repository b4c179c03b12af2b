namespace Agilent.Analytical.GC7890.GCModel.AuditTrail {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    public enum OperationEnum {
        
        Added,
        
        Changed,
        
        Deleted,
 
        Moved,
    }
    
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ArrayOfAuditTrailEntryType {
        
        private AuditTrailEntryType[] auditTrailEntryTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute("AuditTrailEntryType", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AuditTrailEntryType[] AuditTrailEntryType {
            get {
                return this.auditTrailEntryTypeField;
            }
            set {
                this.auditTrailEntryTypeField = value;
            }
        }
    }
}
