namespace Telbezo.Obnotro.Elverio.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public partial class MultiPatientResult : AdaptorResponse {
        
        private string[] documentReferencesField;
        
        [System.Xml.Serialization.XmlElementAttribute("documentReferences", IsNullable=true, Order=0)]
        public string[] documentReferences {
            get { return this.documentReferencesField; }
            set { this.documentReferencesField = value; }
        }
        
        public bool ShouldSerializedocumentReferences() {
            return (this.documentReferencesField != null);
        }
    }
}
