namespace Telbezo.Obnotro.Elverio.Service
{
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public class MultiPatientQueryParameter : FilterParameter {
        
        private GenCode[] classCodesField;
        
        private GenCode[] confidentialityCodesField;
        
        private TimeRange creationTimeField;
        
        private GenCode[] eventCodeListField;
        
        private GenCode[] formatCodesField;
        
        private GenCode[] healthcareFacilityTypeCodesField;
        
        private Institution[] institutionsField;
        
        private PatientInfo[] patientsField;
        
        private GenCode[] practiceSettingCodesField;
        
        private TimeRange serviceStartTimeField;
        
        private TimeRange serviceStopTimeField;
        
        private GenCode[] typeCodesField;
        
        [System.Xml.Serialization.XmlElementAttribute("classCodes", IsNullable=true, Order=0)]
        public GenCode[] classCodes {
            get {
                return this.classCodesField;
            }
            set {
                this.classCodesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("confidentialityCodes", IsNullable=true, Order=1)]
        public GenCode[] confidentialityCodes {
            get {
                return this.confidentialityCodesField;
            }
            set {
                this.confidentialityCodesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public TimeRange creationTime {
            get {
                return this.creationTimeField;
            }
            set {
                this.creationTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("eventCodeList", IsNullable=true, Order=3)]
        public GenCode[] eventCodeList {
            get {
                return this.eventCodeListField;
            }
            set {
                this.eventCodeListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("formatCodes", IsNullable=true, Order=4)]
        public GenCode[] formatCodes {
            get {
                return this.formatCodesField;
            }
            set {
                this.formatCodesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("healthcareFacilityTypeCodes", IsNullable=true, Order=5)]
        public GenCode[] healthcareFacilityTypeCodes {
            get {
                return this.healthcareFacilityTypeCodesField;
            }
            set {
                this.healthcareFacilityTypeCodesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("institutions", IsNullable=true, Order=6)]
        public Institution[] institutions {
            get {
                return this.institutionsField;
            }
            set {
                this.institutionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("patients", IsNullable=true, Order=7)]
        public PatientInfo[] patients {
            get {
                return this.patientsField;
            }
            set {
                this.patientsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("practiceSettingCodes", IsNullable=true, Order=8)]
        public GenCode[] practiceSettingCodes {
            get {
                return this.practiceSettingCodesField;
            }
            set {
                this.practiceSettingCodesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public TimeRange serviceStartTime {
            get {
                return this.serviceStartTimeField;
            }
            set {
                this.serviceStartTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public TimeRange serviceStopTime {
            get {
                return this.serviceStopTimeField;
            }
            set {
                this.serviceStopTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("typeCodes", IsNullable=true, Order=11)]
        public GenCode[] typeCodes {
            get {
                return this.typeCodesField;
            }
            set {
                this.typeCodesField = value;
            }
        }
        
        public bool ShouldSerializeclassCodes() {
            return ((this.classCodesField is object));
        }
        
        public bool ShouldSerializeconfidentialityCodes() {
            return ((this.confidentialityCodesField is object));
        }
        
        public bool ShouldSerializecreationTime() {
            return ((this.creationTimeField is object));
        }
        
        public bool ShouldSerializeeventCodeList() {
            return ((this.eventCodeListField is object));
        }
        
        public bool ShouldSerializeformatCodes() {
            return ((this.formatCodesField is object));
        }
        
        public bool ShouldSerializehealthcareFacilityTypeCodes() {
            return ((this.healthcareFacilityTypeCodesField is object));
        }
        
        public bool ShouldSerializeinstitutions() {
            return ((this.institutionsField is object));
        }
        
        public bool ShouldSerializepatients() {
            return ((this.patientsField is object));
        }
        
        public bool ShouldSerializepracticeSettingCodes() {
            return ((this.practiceSettingCodesField is object));
        }
        
        public bool ShouldSerializeserviceStartTime() {
            return ((this.serviceStartTimeField is object));
        }
        
        public bool ShouldSerializeserviceStopTime() {
            return ((this.serviceStopTimeField is object));
        }
        
        public bool ShouldSerializetypeCodes() {
            return ((this.typeCodesField is object));
        }
    }
}
