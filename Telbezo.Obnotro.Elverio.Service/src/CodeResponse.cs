namespace Telbezo.Obnotro.Elverio.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public partial class CodeResponse : AdaptorResponse {
        
        private GenCode[] associationDocumentationsField;
        
        private GenCode[] auditSourcesField;
        
        private GenCode[] classCodesField;
        
        private GenCode[] codeListCodesField;
        
        private GenCode[] confidentialityCodesField;
        
        private GenCode[] contentTypeCodesField;
        
        private GenCode[] eventCodesField;
        
        private GenCode[] folderCodeListsField;
        
        private GenCode[] formatCodesField;
        
        private GenCode[] healthcareFacilityTypeCodesField;
        
        private GenCode[] institutionsField;
        
        private GenCode[] mimeTypesField;
        
        private GenCode[] practiceSettingCodesField;
        
        private GenCode[] purposeOfUsesField;
        
        private GenCode[] roleCodesField;
        
        private GenCode[] typeCodesField;
        
        [System.Xml.Serialization.XmlElementAttribute("associationDocumentations", IsNullable=true, Order=0)]
        public GenCode[] associationDocumentations {
            get { return this.associationDocumentationsField; }
            set { this.associationDocumentationsField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("auditSources", IsNullable=true, Order=1)]
        public GenCode[] auditSources {
            get { return this.auditSourcesField; }
            set { this.auditSourcesField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("classCodes", IsNullable=true, Order=2)]
        public GenCode[] classCodes {
            get { return this.classCodesField; }
            set { this.classCodesField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("codeListCodes", IsNullable=true, Order=3)]
        public GenCode[] codeListCodes {
            get { return this.codeListCodesField; }
            set { this.codeListCodesField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("confidentialityCodes", IsNullable=true, Order=4)]
        public GenCode[] confidentialityCodes {
            get { return this.confidentialityCodesField; }
            set { this.confidentialityCodesField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("contentTypeCodes", IsNullable=true, Order=5)]
        public GenCode[] contentTypeCodes {
            get { return this.contentTypeCodesField; }
            set { this.contentTypeCodesField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("eventCodes", IsNullable=true, Order=6)]
        public GenCode[] eventCodes {
            get { return this.eventCodesField; }
            set { this.eventCodesField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("folderCodeLists", IsNullable=true, Order=7)]
        public GenCode[] folderCodeLists {
            get { return this.folderCodeListsField; }
            set { this.folderCodeListsField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("formatCodes", IsNullable=true, Order=8)]
        public GenCode[] formatCodes {
            get { return this.formatCodesField; }
            set { this.formatCodesField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("healthcareFacilityTypeCodes", IsNullable=true, Order=9)]
        public GenCode[] healthcareFacilityTypeCodes {
            get { return this.healthcareFacilityTypeCodesField; }
            set { this.healthcareFacilityTypeCodesField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("institutions", IsNullable=true, Order=10)]
        public GenCode[] institutions {
            get { return this.institutionsField; }
            set { this.institutionsField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("mimeTypes", IsNullable=true, Order=11)]
        public GenCode[] mimeTypes {
            get { return this.mimeTypesField; }
            set { this.mimeTypesField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("practiceSettingCodes", IsNullable=true, Order=12)]
        public GenCode[] practiceSettingCodes {
            get { return this.practiceSettingCodesField; }
            set { this.practiceSettingCodesField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("purposeOfUses", IsNullable=true, Order=13)]
        public GenCode[] purposeOfUses {
            get { return this.purposeOfUsesField; }
            set { this.purposeOfUsesField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("roleCodes", IsNullable=true, Order=14)]
        public GenCode[] roleCodes {
            get { return this.roleCodesField; }
            set { this.roleCodesField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("typeCodes", IsNullable=true, Order=15)]
        public GenCode[] typeCodes {
            get { return this.typeCodesField; }
            set { this.typeCodesField = value; }
        }
        
        public bool ShouldSerializeassociationDocumentations() {
            return (this.associationDocumentationsField != null);
        }
        
        public bool ShouldSerializeauditSources() {
            return (this.auditSourcesField != null);
        }
        
        public bool ShouldSerializeclassCodes() {
            return (this.classCodesField != null);
        }
        
        public bool ShouldSerializecodeListCodes() {
            return (this.codeListCodesField != null);
        }
        
        public bool ShouldSerializeconfidentialityCodes() {
            return (this.confidentialityCodesField != null);
        }
        
        public bool ShouldSerializecontentTypeCodes() {
            return (this.contentTypeCodesField != null);
        }
        
        public bool ShouldSerializeeventCodes() {
            return (this.eventCodesField != null);
        }
        
        public bool ShouldSerializefolderCodeLists() {
            return (this.folderCodeListsField != null);
        }
        
        public bool ShouldSerializeformatCodes() {
            return (this.formatCodesField != null);
        }
        
        public bool ShouldSerializehealthcareFacilityTypeCodes() {
            return (this.healthcareFacilityTypeCodesField != null);
        }
        
        public bool ShouldSerializeinstitutions() {
            return (this.institutionsField != null);
        }
        
        public bool ShouldSerializemimeTypes() {
            return (this.mimeTypesField != null);
        }
        
        public bool ShouldSerializepracticeSettingCodes() {
            return (this.practiceSettingCodesField != null);
        }
        
        public bool ShouldSerializepurposeOfUses() {
            return (this.purposeOfUsesField != null);
        }
        
        public bool ShouldSerializeroleCodes() {
            return (this.roleCodesField != null);
        }
        
        public bool ShouldSerializetypeCodes() {
            return (this.typeCodesField != null);
        }
    }
}
