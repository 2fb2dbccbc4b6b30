namespace Telbezo.Obnotro.Elverio.Service
{
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public class EnhancedPatientInfo : ExtendedPatientInfo {
        
        private string emailField;
        
        private Domain lastUpdateFacilityField;
        
        private bool localPatientField;

        private bool localPatientFieldSpecified;
        
        private PhoneNumber[] phoneNumbersField;
        
        private byte[] profileImageField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public Domain lastUpdateFacility {
            get {
                return this.lastUpdateFacilityField;
            }
            set {
                this.lastUpdateFacilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool localPatient {
            get {
                return this.localPatientField;
            }
            set {
                this.localPatientField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool localPatientSpecified {
            get {
                return this.localPatientFieldSpecified;
            }
            set {
                this.localPatientFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("phoneNumbers", IsNullable=true, Order=3)]
        public PhoneNumber[] phoneNumbers {
            get {
                return this.phoneNumbersField;
            }
            set {
                this.phoneNumbersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=4)]
        public byte[] profileImage {
            get {
                return this.profileImageField;
            }
            set {
                this.profileImageField = value;
            }
        }
        
        public bool ShouldSerializeemail() {
            return ((this.emailField is object));
        }
        
        public bool ShouldSerializephoneNumbers() {
            return ((this.phoneNumbersField is object));
        }
        
        public bool ShouldSerializeprofileImage() {
            return ((this.profileImageField is object));
        }
    }
}
