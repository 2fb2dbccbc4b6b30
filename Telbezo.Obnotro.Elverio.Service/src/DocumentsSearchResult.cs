namespace Telbezo.Obnotro.Elverio.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public partial class DocumentsSearchResult : AdaptorResponse {
        
        private DocumentMetaInformation[] documentsMetaInformationField;
        
        [System.Xml.Serialization.XmlElementAttribute("documentsMetaInformation", IsNullable=true, Order=0)]
        public DocumentMetaInformation[] documentsMetaInformation {
            get { return this.documentsMetaInformationField; }
            set { this.documentsMetaInformationField = value; }
        }
        
        public bool ShouldSerializedocumentsMetaInformation() {
            return (this.documentsMetaInformationField != null);
        }
    }
}
