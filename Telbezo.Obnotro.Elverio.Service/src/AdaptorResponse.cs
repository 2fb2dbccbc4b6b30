namespace Telbezo.Obnotro.Elverio.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public partial class AdaptorResponse : Response {
        
        private AdaptorError[] errorListField;
        
        private bool successField;
        
        [System.Xml.Serialization.XmlElementAttribute("errorList", IsNullable=true, Order=0)]
        public AdaptorError[] errorList {
            get { return this.errorListField; }
            set { this.errorListField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool success {
            get { return this.successField; }
            set { this.successField = value; }
        }
        
        public bool ShouldSerializeerrorList() {
            return (this.errorListField != null);
        }
    }
}
