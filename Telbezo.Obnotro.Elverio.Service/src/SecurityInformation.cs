namespace Telbezo.Obnotro.Elverio.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public partial class SecurityInformation {
        
        private System.Nullable<System.DateTime> lastPatientContactField;

        private bool lastPatientContactFieldSpecified;

        private bool patientConsentVerifiedField;

        private bool patientConsentVerifiedFieldSpecified;

        private string purposeOfUseField;
        
        private string securityTokenField;
        
        private GenCode[] subjectAttributesField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<System.DateTime> lastPatientContact {
            get { return this.lastPatientContactField; }
            set { this.lastPatientContactField = value; }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastPatientContactSpecified {
            get { return this.lastPatientContactFieldSpecified; }
            set { this.lastPatientContactFieldSpecified = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool patientConsentVerified {
            get { return this.patientConsentVerifiedField; }
            set { this.patientConsentVerifiedField = value; }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool patientConsentVerifiedSpecified {
            get { return this.patientConsentVerifiedFieldSpecified; }
            set { this.patientConsentVerifiedFieldSpecified = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string purposeOfUse {
            get { return this.purposeOfUseField; }
            set { this.purposeOfUseField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string securityToken {
            get { return this.securityTokenField; }
            set { this.securityTokenField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("subjectAttributes", IsNullable=true, Order=4)]
        public GenCode[] subjectAttributes {
            get { return this.subjectAttributesField; }
            set { this.subjectAttributesField = value; }
        }
        
        public bool ShouldSerializelastPatientContact() {
            return this.lastPatientContactField.HasValue;
        }
        
        public bool ShouldSerializepurposeOfUse() {
            return (this.purposeOfUseField != null);
        }
        
        public bool ShouldSerializesecurityToken() {
            return (this.securityTokenField != null);
        }
        
        public bool ShouldSerializesubjectAttributes() {
            return (this.subjectAttributesField != null);
        }
    }
}
