namespace Telbezo.Obnotro.Elverio.Service
{
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EnhancedPatientInfo))]
    public class ExtendedPatientInfo : PatientInfo {
        
        private ID[] otherPatientIdsField;
        
        [System.Xml.Serialization.XmlElementAttribute("otherPatientIds", IsNullable=true, Order=0)]
        public ID[] otherPatientIds {
            get {
                return this.otherPatientIdsField;
            }
            set {
                this.otherPatientIdsField = value;
            }
        }
        
        public bool ShouldSerializeotherPatientIds() {
            return ((this.otherPatientIdsField is object));
        }
    }
}
