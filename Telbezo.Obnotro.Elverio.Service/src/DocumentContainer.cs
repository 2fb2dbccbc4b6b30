namespace Telbezo.Obnotro.Elverio.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public partial class DocumentContainer {
        
        private byte[] documentField;
        
        private string documentUniqueIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=0)]
        public byte[] document {
            get { return this.documentField; }
            set { this.documentField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string documentUniqueID {
            get { return this.documentUniqueIDField; }
            set { this.documentUniqueIDField = value; }
        }
        
        public bool ShouldSerializedocument() {
            return (this.documentField != null);
        }
        
        public bool ShouldSerializedocumentUniqueID() {
            return (this.documentUniqueIDField != null);
        }
    }
}
