namespace Telbezo.Obnotro.Elverio.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public partial class RetrieveImagesResult : AdaptorResponse {
        
        private DocumentContainer[] imagesField;
        
        [System.Xml.Serialization.XmlElementAttribute("images", IsNullable=true, Order=0)]
        public DocumentContainer[] images {
            get { return this.imagesField; }
            set { this.imagesField = value; }
        }
        
        public bool ShouldSerializeimages() {
            return (this.imagesField != null);
        }
    }
}
