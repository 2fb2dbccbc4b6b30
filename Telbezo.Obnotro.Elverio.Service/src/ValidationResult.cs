namespace Telbezo.Obnotro.Elverio.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public partial class ValidationResult : AdaptorResponse {
        
        private bool signatureAvailableField;

        private bool signatureAvailableFieldSpecified;

        private bool validField;

        private bool validFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool signatureAvailable {
            get { return this.signatureAvailableField; }
            set { this.signatureAvailableField = value; }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool signatureAvailableSpecified {
            get { return this.signatureAvailableFieldSpecified; }
            set { this.signatureAvailableFieldSpecified = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool valid {
            get { return this.validField; }
            set { this.validField = value; }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool validSpecified {
            get { return this.validFieldSpecified; }
            set { this.validFieldSpecified = value; }
        }
    }
}
