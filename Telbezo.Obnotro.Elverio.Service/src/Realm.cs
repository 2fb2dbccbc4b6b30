namespace Telbezo.Obnotro.Elverio.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public partial class Realm {
        
        private string nameField;
        
        private string oidField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string name {
            get { return this.nameField; }
            set { this.nameField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string oid {
            get { return this.oidField; }
            set { this.oidField = value; }
        }
        
        public bool ShouldSerializename() {
            return (this.nameField != null);
        }
        
        public bool ShouldSerializeoid() {
            return (this.oidField != null);
        }
    }
}
