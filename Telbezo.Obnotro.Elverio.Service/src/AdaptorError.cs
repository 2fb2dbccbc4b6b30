namespace Telbezo.Obnotro.Elverio.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public partial class AdaptorError {
        
        private string errorMessageField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string errorMessage {
            get { return this.errorMessageField; }
            set { this.errorMessageField = value; }
        }
        
        public bool ShouldSerializeerrorMessage() {
            return (this.errorMessageField != null);
        }
    }
}
