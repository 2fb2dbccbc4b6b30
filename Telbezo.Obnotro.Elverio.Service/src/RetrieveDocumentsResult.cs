namespace Telbezo.Obnotro.Elverio.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public partial class RetrieveDocumentsResult : AdaptorResponse {
        
        private DocumentContainer[] documentsField;
        
        [System.Xml.Serialization.XmlElementAttribute("documents", IsNullable=true, Order=0)]
        public DocumentContainer[] documents {
            get { return this.documentsField; }
            set { this.documentsField = value; }
        }
        
        public bool ShouldSerializedocuments() {
            return (this.documentsField != null);
        }
    }
}
