namespace Telbezo.Obnotro.Elverio.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public partial class FindPatientResult : AdaptorResponse {
        
        private PatientInfo patientInfoField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public PatientInfo patientInfo {
            get { return this.patientInfoField; }
            set { this.patientInfoField = value; }
        }
        
        public bool ShouldSerializepatientInfo() {
            return (this.patientInfoField != null);
        }
    }
}
