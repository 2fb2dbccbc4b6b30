namespace Telbezo.Obnotro.Elverio.Service
{
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EnhancedPatientInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExtendedPatientInfo))]
    public class PatientInfo {
        
        private PatientAddress addressField;
        
        private int birthOrderField;

        private bool birthOrderFieldSpecified;
        
        private System.Nullable<System.DateTime> birthdateField;

        private bool birthdateFieldSpecified;
        
        private PatientAddress birthplaceField;
        
        private string[] citizenshipField;
        
        private System.Nullable<System.DateTime> deathDateField;

        private bool deathDateFieldSpecified;
        
        private bool deathIndicatorField;

        private bool deathIndicatorFieldSpecified;
        
        private string driverLicenseNumberField;
        
        private ID[] externalDomainPatIDsField;
        
        private string familyNameField;
        
        private string genderField;
        
        private string givenNameField;
        
        private ID homeCommunityPatientIDField;
        
        private string languageField;
        
        private string maritalStatusField;
        
        private ID motherIdentifierField;
        
        private string motherMaidenNameField;
        
        private bool multipleBirthIndicatorField;

        private bool multipleBirthIndicatorFieldSpecified;
        
        private string nationalityField;
        
        private string prefixField;
        
        private string religionField;
        
        private string[] secondAndFurtherNamesField;
        
        private string socialSecurityNumberField;
        
        private ID sourcePatientIDField;
        
        private string suffixField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public PatientAddress address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int birthOrder {
            get {
                return this.birthOrderField;
            }
            set {
                this.birthOrderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool birthOrderSpecified {
            get {
                return this.birthOrderFieldSpecified;
            }
            set {
                this.birthOrderFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public System.Nullable<System.DateTime> birthdate {
            get {
                return this.birthdateField;
            }
            set {
                this.birthdateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool birthdateSpecified {
            get {
                return this.birthdateFieldSpecified;
            }
            set {
                this.birthdateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public PatientAddress birthplace {
            get {
                return this.birthplaceField;
            }
            set {
                this.birthplaceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("citizenship", IsNullable=true, Order=4)]
        public string[] citizenship {
            get {
                return this.citizenshipField;
            }
            set {
                this.citizenshipField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<System.DateTime> deathDate {
            get {
                return this.deathDateField;
            }
            set {
                this.deathDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deathDateSpecified {
            get {
                return this.deathDateFieldSpecified;
            }
            set {
                this.deathDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool deathIndicator {
            get {
                return this.deathIndicatorField;
            }
            set {
                this.deathIndicatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deathIndicatorSpecified {
            get {
                return this.deathIndicatorFieldSpecified;
            }
            set {
                this.deathIndicatorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string driverLicenseNumber {
            get {
                return this.driverLicenseNumberField;
            }
            set {
                this.driverLicenseNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("externalDomainPatIDs", IsNullable=true, Order=8)]
        public ID[] externalDomainPatIDs {
            get {
                return this.externalDomainPatIDsField;
            }
            set {
                this.externalDomainPatIDsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string familyName {
            get {
                return this.familyNameField;
            }
            set {
                this.familyNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string gender {
            get {
                return this.genderField;
            }
            set {
                this.genderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public string givenName {
            get {
                return this.givenNameField;
            }
            set {
                this.givenNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public ID homeCommunityPatientID {
            get {
                return this.homeCommunityPatientIDField;
            }
            set {
                this.homeCommunityPatientIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public string language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public string maritalStatus {
            get {
                return this.maritalStatusField;
            }
            set {
                this.maritalStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public ID motherIdentifier {
            get {
                return this.motherIdentifierField;
            }
            set {
                this.motherIdentifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public string motherMaidenName {
            get {
                return this.motherMaidenNameField;
            }
            set {
                this.motherMaidenNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public bool multipleBirthIndicator {
            get {
                return this.multipleBirthIndicatorField;
            }
            set {
                this.multipleBirthIndicatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool multipleBirthIndicatorSpecified {
            get {
                return this.multipleBirthIndicatorFieldSpecified;
            }
            set {
                this.multipleBirthIndicatorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=18)]
        public string nationality {
            get {
                return this.nationalityField;
            }
            set {
                this.nationalityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=19)]
        public string prefix {
            get {
                return this.prefixField;
            }
            set {
                this.prefixField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=20)]
        public string religion {
            get {
                return this.religionField;
            }
            set {
                this.religionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("secondAndFurtherNames", IsNullable=true, Order=21)]
        public string[] secondAndFurtherNames {
            get {
                return this.secondAndFurtherNamesField;
            }
            set {
                this.secondAndFurtherNamesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=22)]
        public string socialSecurityNumber {
            get {
                return this.socialSecurityNumberField;
            }
            set {
                this.socialSecurityNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=23)]
        public ID sourcePatientID {
            get {
                return this.sourcePatientIDField;
            }
            set {
                this.sourcePatientIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=24)]
        public string suffix {
            get {
                return this.suffixField;
            }
            set {
                this.suffixField = value;
            }
        }
        
        public bool ShouldSerializeaddress() {
            return ((this.addressField is object));
        }

        public bool ShouldSerializebirthdate() {
            return this.birthdateField.HasValue;
        }
        
        public bool ShouldSerializebirthplace() {
            return ((this.birthplaceField is object));
        }
        
        public bool ShouldSerializecitizenship() {
            return ((this.citizenshipField is object));
        }

        public bool ShouldSerializedeathDate() {
            return this.deathDateField.HasValue;
        }

        public bool ShouldSerializedriverLicenseNumber() {
            return ((this.driverLicenseNumberField is object));
        }
        
        public bool ShouldSerializeexternalDomainPatIDs() {
            return ((this.externalDomainPatIDsField is object));
        }
        
        public bool ShouldSerializefamilyName() {
            return ((this.familyNameField is object));
        }
        
        public bool ShouldSerializegender() {
            return ((this.genderField is object));
        }
        
        public bool ShouldSerializegivenName() {
            return ((this.givenNameField is object));
        }
        
        public bool ShouldSerializehomeCommunityPatientID() {
            return ((this.homeCommunityPatientIDField is object));
        }
        
        public bool ShouldSerializelanguage() {
            return ((this.languageField is object));
        }
        
        public bool ShouldSerializemaritalStatus() {
            return ((this.maritalStatusField is object));
        }
        
        public bool ShouldSerializemotherIdentifier() {
            return ((this.motherIdentifierField is object));
        }
        
        public bool ShouldSerializemotherMaidenName() {
            return ((this.motherMaidenNameField is object));
        }

        public bool ShouldSerializenationality() {
            return ((this.nationalityField is object));
        }
        
        public bool ShouldSerializeprefix() {
            return ((this.prefixField is object));
        }
        
        public bool ShouldSerializereligion() {
            return ((this.religionField is object));
        }
        
        public bool ShouldSerializesecondAndFurtherNames() {
            return ((this.secondAndFurtherNamesField is object));
        }
        
        public bool ShouldSerializesocialSecurityNumber() {
            return ((this.socialSecurityNumberField is object));
        }
        
        public bool ShouldSerializesourcePatientID() {
            return ((this.sourcePatientIDField is object));
        }
        
        public bool ShouldSerializesuffix() {
            return ((this.suffixField is object));
        }
    }
}
