namespace Telbezo.Obnotro.Elverio.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public partial class ValueSetResponse : AdaptorResponse {
        
        private GenCode[] codesField;
        
        [System.Xml.Serialization.XmlElementAttribute("codes", IsNullable=true, Order=0)]
        public GenCode[] codes {
            get { return this.codesField; }
            set { this.codesField = value; }
        }
        
        public bool ShouldSerializecodes() {
            return (this.codesField != null);
        }
    }
}
