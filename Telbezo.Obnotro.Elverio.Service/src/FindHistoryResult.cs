namespace Telbezo.Obnotro.Elverio.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public partial class FindHistoryResult : AdaptorResponse {
        
        private AdminDocumentMetadata documentHistoryField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public AdminDocumentMetadata documentHistory {
            get { return this.documentHistoryField; }
            set { this.documentHistoryField = value; }
        }
        
        public bool ShouldSerializedocumentHistory() {
            return (this.documentHistoryField != null);
        }
    }
}
