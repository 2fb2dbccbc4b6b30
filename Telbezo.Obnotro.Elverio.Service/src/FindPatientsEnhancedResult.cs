namespace Telbezo.Obnotro.Elverio.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public partial class FindPatientsEnhancedResult : AdaptorResponse {
        
        private string continuationPointerField;
        
        private System.Nullable<int> entriesPerPageField;

        private bool entriesPerPageFieldSpecified;

        private System.Nullable<int> numberOfResultsField;

        private bool numberOfResultsFieldSpecified;

        private EnhancedPatientInfo[] patientsField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string continuationPointer {
            get { return this.continuationPointerField; }
            set { this.continuationPointerField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<int> entriesPerPage {
            get { return this.entriesPerPageField; }
            set { this.entriesPerPageField = value; }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool entriesPerPageSpecified {
            get { return this.entriesPerPageFieldSpecified; }
            set { this.entriesPerPageFieldSpecified = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public System.Nullable<int> numberOfResults {
            get { return this.numberOfResultsField; }
            set { this.numberOfResultsField = value; }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfResultsSpecified {
            get { return this.numberOfResultsFieldSpecified; }
            set { this.numberOfResultsFieldSpecified = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("patients", IsNullable=true, Order=3)]
        public EnhancedPatientInfo[] patients {
            get { return this.patientsField; }
            set { this.patientsField = value; }
        }
        
        public bool ShouldSerializecontinuationPointer() {
            return (this.continuationPointerField != null);
        }
        
        public bool ShouldSerializeentriesPerPage() {
            return this.entriesPerPageField.HasValue;
        }
        
        public bool ShouldSerializenumberOfResults() {
            return this.numberOfResultsField.HasValue;
        }
        
        public bool ShouldSerializepatients() {
            return (this.patientsField != null);
        }
    }
}
