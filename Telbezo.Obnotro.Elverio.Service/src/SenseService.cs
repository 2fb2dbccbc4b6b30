namespace Telbezo.Obnotro.Elverio.Service {


    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public class SessionInfo {
        
        private string departmentField;
        
        private Realm receivingApplicationField;
        
        private SecurityInformation securityInformationField;
        
        private Realm sendingApplicationField;
        
        private Realm sendingFacilityField;
        
        private string sessionIDField;
        
        private string userIDField;
        
        private string userLanguageField;
        
        private string userNameField;
        
        private string userRoleField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string department {
            get {
                return this.departmentField;
            }
            set {
                this.departmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public Realm receivingApplication {
            get {
                return this.receivingApplicationField;
            }
            set {
                this.receivingApplicationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public SecurityInformation securityInformation {
            get {
                return this.securityInformationField;
            }
            set {
                this.securityInformationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public Realm sendingApplication {
            get {
                return this.sendingApplicationField;
            }
            set {
                this.sendingApplicationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public Realm sendingFacility {
            get {
                return this.sendingFacilityField;
            }
            set {
                this.sendingFacilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string sessionID {
            get {
                return this.sessionIDField;
            }
            set {
                this.sessionIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string userID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string userLanguage {
            get {
                return this.userLanguageField;
            }
            set {
                this.userLanguageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string userName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string userRole {
            get {
                return this.userRoleField;
            }
            set {
                this.userRoleField = value;
            }
        }

        public bool ShouldSerializedepartment() {
            return departmentField != null;
        }
        public bool ShouldSerializereceivingApplication() {
            return receivingApplicationField != null;
        }
        public bool ShouldSerializesecurityInformation() {
            return securityInformationField != null;
        }
        public bool ShouldSerializesendingApplication() {
            return sendingApplicationField != null;
        }
        public bool ShouldSerializesendingFacility() {
            return sendingFacilityField != null;
        }
        public bool ShouldSerializesessionID() {
            return sessionIDField != null;
        }
        public bool ShouldSerializeuserID() {
            return userIDField != null;
        }
        public bool ShouldSerializeuserLanguage() {
            return userLanguageField != null;
        }
        public bool ShouldSerializeuserName() {
            return userNameField != null;
        }
        public bool ShouldSerializeuserRole() {
            return userRoleField != null;
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public class ReferenceID {
        
        private string assigningAuthorityField;
        
        private string typeCodeField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string assigningAuthority {
            get {
                return this.assigningAuthorityField;
            }
            set {
                this.assigningAuthorityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string typeCode {
            get {
                return this.typeCodeField;
            }
            set {
                this.typeCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        public bool ShouldSerializeassigningAuthority() {
            return assigningAuthorityField != null;
        }
        public bool ShouldSerializetypeCode() {
            return typeCodeField != null;
        }
        public bool ShouldSerializevalue() {
            return valueField != null;
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public class Recipient {
        
        private HPDIdentifier individualField;
        
        private HPDIdentifier parentField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public HPDIdentifier individual {
            get {
                return this.individualField;
            }
            set {
                this.individualField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public HPDIdentifier parent {
            get {
                return this.parentField;
            }
            set {
                this.parentField = value;
            }
        }

        public bool ShouldSerializeindividual() {
            return individualField != null;
        }
        public bool ShouldSerializeparent() {
            return parentField != null;
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DocumentReceiver))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TransmissionReceiver))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NotificationReceiver))]
    public class Receiver {
        
        private ID identifierField;
        
        private MedicalEmployee medicalEmployeeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public ID identifier {
            get {
                return this.identifierField;
            }
            set {
                this.identifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public MedicalEmployee medicalEmployee {
            get {
                return this.medicalEmployeeField;
            }
            set {
                this.medicalEmployeeField = value;
            }
        }

        public bool ShouldSerializeidentifier() {
            return identifierField != null;
        }
        public bool ShouldSerializemedicalEmployee() {
            return medicalEmployeeField != null;
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public class DocumentReceiver : Receiver {
        
        private Recipient recipientField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public Recipient recipient {
            get {
                return this.recipientField;
            }
            set {
                this.recipientField = value;
            }
        }

        public bool ShouldSerializerecipient() {
            return recipientField != null;
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public class TransmissionReceiver : Receiver {
        
        private string endpointField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string endpoint {
            get {
                return this.endpointField;
            }
            set {
                this.endpointField = value;
            }
        }

        public bool ShouldSerializeendpoint() {
            return endpointField != null;
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public class NotificationReceiver : Receiver {
        
        private string emailField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }

        public bool ShouldSerializeemail() {
            return emailField != null;
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="validateSignature", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class validateSignatureRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DocumentMetadata documentToValidate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SessionInfo sessionInfo;
        
        public validateSignatureRequest() {
        }
        
        public validateSignatureRequest(DocumentMetadata documentToValidate, SessionInfo sessionInfo) {
            this.documentToValidate = documentToValidate;
            this.sessionInfo = sessionInfo;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="validateSignatureResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class validateSignatureResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ValidationResult @return;
        
        public validateSignatureResponse() {
        }
        
        public validateSignatureResponse(ValidationResult @return) {
            this.@return = @return;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retrieveGroupedValueSet", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class retrieveGroupedValueSetRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string valueSetOID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string lang;
        
        public retrieveGroupedValueSetRequest() {
        }
        
        public retrieveGroupedValueSetRequest(string valueSetOID, string lang) {
            this.valueSetOID = valueSetOID;
            this.lang = lang;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retrieveGroupedValueSetResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class retrieveGroupedValueSetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public GroupedValueSetResponse @return;
        
        public retrieveGroupedValueSetResponse() {
        }
        
        public retrieveGroupedValueSetResponse(GroupedValueSetResponse @return) {
            this.@return = @return;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateConfidentialityCode", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class updateConfidentialityCodeRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DocumentMetaInformation documentMetadata;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public GenCode newConfidentialityCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SessionInfo sessionInfo;
        
        public updateConfidentialityCodeRequest() {
        }
        
        public updateConfidentialityCodeRequest(DocumentMetaInformation documentMetadata, GenCode newConfidentialityCode, SessionInfo sessionInfo) {
            this.documentMetadata = documentMetadata;
            this.newConfidentialityCode = newConfidentialityCode;
            this.sessionInfo = sessionInfo;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateConfidentialityCodeResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class updateConfidentialityCodeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public UpdateConfidentialityCodeResult @return;
        
        public updateConfidentialityCodeResponse() {
        }
        
        public updateConfidentialityCodeResponse(UpdateConfidentialityCodeResult @return) {
            this.@return = @return;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retrieveCodes", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class retrieveCodesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string language;
        
        public retrieveCodesRequest() {
        }
        
        public retrieveCodesRequest(string language) {
            this.language = language;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retrieveCodesResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class retrieveCodesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CodeResponse @return;
        
        public retrieveCodesResponse() {
        }
        
        public retrieveCodesResponse(CodeResponse @return) {
            this.@return = @return;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="issueAssertion", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class issueAssertionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SessionInfo sessionInfo;
        
        public issueAssertionRequest() {
        }
        
        public issueAssertionRequest(SessionInfo sessionInfo) {
            this.sessionInfo = sessionInfo;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="issueAssertionResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class issueAssertionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string @return;
        
        public issueAssertionResponse() {
        }
        
        public issueAssertionResponse(string @return) {
            this.@return = @return;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findPatientsEnhanced", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class findPatientsEnhancedRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PatientInfo patientInfo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SessionInfo sessionInfo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=2)]
        public int entriesPerPage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string continuationPointer;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=4)]
        public bool searchExternalDomains;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=5)]
        public bool restrictToSendingInstitution;
        
        public findPatientsEnhancedRequest() {
        }
        
        public findPatientsEnhancedRequest(PatientInfo patientInfo, SessionInfo sessionInfo, int entriesPerPage, string continuationPointer, bool searchExternalDomains, bool restrictToSendingInstitution) {
            this.patientInfo = patientInfo;
            this.sessionInfo = sessionInfo;
            this.entriesPerPage = entriesPerPage;
            this.continuationPointer = continuationPointer;
            this.searchExternalDomains = searchExternalDomains;
            this.restrictToSendingInstitution = restrictToSendingInstitution;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findPatientsEnhancedResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class findPatientsEnhancedResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public FindPatientsEnhancedResult @return;
        
        public findPatientsEnhancedResponse() {
        }
        
        public findPatientsEnhancedResponse(FindPatientsEnhancedResult @return) {
            this.@return = @return;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findPatients", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class findPatientsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PatientInfo patientInfo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SessionInfo sessionInfo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=2)]
        public int entriesPerPage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string continuationPointer;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=4)]
        public bool searchExternalDomains;
        
        public findPatientsRequest() {
        }
        
        public findPatientsRequest(PatientInfo patientInfo, SessionInfo sessionInfo, int entriesPerPage, string continuationPointer, bool searchExternalDomains) {
            this.patientInfo = patientInfo;
            this.sessionInfo = sessionInfo;
            this.entriesPerPage = entriesPerPage;
            this.continuationPointer = continuationPointer;
            this.searchExternalDomains = searchExternalDomains;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findPatientsResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class findPatientsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public FindPatientsResult @return;
        
        public findPatientsResponse() {
        }
        
        public findPatientsResponse(FindPatientsResult @return) {
            this.@return = @return;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findPatient", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class findPatientRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PatientInfo patientInfo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SessionInfo sessionInfo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=2)]
        public bool searchExternalDomains;
        
        public findPatientRequest() {
        }
        
        public findPatientRequest(PatientInfo patientInfo, SessionInfo sessionInfo, bool searchExternalDomains) {
            this.patientInfo = patientInfo;
            this.sessionInfo = sessionInfo;
            this.searchExternalDomains = searchExternalDomains;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findPatientResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class findPatientResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public FindPatientResult @return;
        
        public findPatientResponse() {
        }
        
        public findPatientResponse(FindPatientResult @return) {
            this.@return = @return;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findRelatedDocuments", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class findRelatedDocumentsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DocumentMetadata documentMetadata;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("relationTypes", IsNullable=true)]
        public string[] relationTypes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SessionInfo sessionInfo;
        
        public findRelatedDocumentsRequest() {
        }
        
        public findRelatedDocumentsRequest(DocumentMetadata documentMetadata, string[] relationTypes, SessionInfo sessionInfo) {
            this.documentMetadata = documentMetadata;
            this.relationTypes = relationTypes;
            this.sessionInfo = sessionInfo;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findRelatedDocumentsResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class findRelatedDocumentsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DocumentsSearchResult @return;
        
        public findRelatedDocumentsResponse() {
        }
        
        public findRelatedDocumentsResponse(DocumentsSearchResult @return) {
            this.@return = @return;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findDocuments", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class findDocumentsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PatientInfo patientInfo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public FindDocumentsFilter findDocumentsFilter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SessionInfo sessionInfo;
        
        public findDocumentsRequest() {
        }
        
        public findDocumentsRequest(PatientInfo patientInfo, FindDocumentsFilter findDocumentsFilter, SessionInfo sessionInfo) {
            this.patientInfo = patientInfo;
            this.findDocumentsFilter = findDocumentsFilter;
            this.sessionInfo = sessionInfo;
        }
    }
}
