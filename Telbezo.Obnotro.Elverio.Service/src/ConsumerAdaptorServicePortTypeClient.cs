#pragma warning disable 1591

namespace Telbezo.Obnotro.Elverio.Service {
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public class ConsumerAdaptorServicePortTypeClient : System.ServiceModel.ClientBase<Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType>, Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType {
    
        public ConsumerAdaptorServicePortTypeClient(EndpointConfiguration endpointConfiguration) : 
                base(ConsumerAdaptorServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), ConsumerAdaptorServicePortTypeClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public ConsumerAdaptorServicePortTypeClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(ConsumerAdaptorServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public ConsumerAdaptorServicePortTypeClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(ConsumerAdaptorServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public ConsumerAdaptorServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.validateSignatureResponse Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.validateSignature(Telbezo.Obnotro.Elverio.Service.validateSignatureRequest request) {
            return base.Channel.validateSignature(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.ValidationResult validateSignature(Telbezo.Obnotro.Elverio.Service.DocumentMetadata documentToValidate, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.validateSignatureRequest inValue = new Telbezo.Obnotro.Elverio.Service.validateSignatureRequest();
            inValue.documentToValidate = documentToValidate;
            inValue.sessionInfo = sessionInfo;
            Telbezo.Obnotro.Elverio.Service.validateSignatureResponse retVal = ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).validateSignature(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.validateSignatureResponse> Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.validateSignatureAsync(Telbezo.Obnotro.Elverio.Service.validateSignatureRequest request) {
            return base.Channel.validateSignatureAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.validateSignatureResponse> validateSignatureAsync(Telbezo.Obnotro.Elverio.Service.DocumentMetadata documentToValidate, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.validateSignatureRequest inValue = new Telbezo.Obnotro.Elverio.Service.validateSignatureRequest();
            inValue.documentToValidate = documentToValidate;
            inValue.sessionInfo = sessionInfo;
            return ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).validateSignatureAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.retrieveGroupedValueSetResponse Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.retrieveGroupedValueSet(Telbezo.Obnotro.Elverio.Service.retrieveGroupedValueSetRequest request) {
            return base.Channel.retrieveGroupedValueSet(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.GroupedValueSetResponse retrieveGroupedValueSet(string valueSetOID, string lang) {
            Telbezo.Obnotro.Elverio.Service.retrieveGroupedValueSetRequest inValue = new Telbezo.Obnotro.Elverio.Service.retrieveGroupedValueSetRequest();
            inValue.valueSetOID = valueSetOID;
            inValue.lang = lang;
            Telbezo.Obnotro.Elverio.Service.retrieveGroupedValueSetResponse retVal = ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).retrieveGroupedValueSet(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.retrieveGroupedValueSetResponse> Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.retrieveGroupedValueSetAsync(Telbezo.Obnotro.Elverio.Service.retrieveGroupedValueSetRequest request) {
            return base.Channel.retrieveGroupedValueSetAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.retrieveGroupedValueSetResponse> retrieveGroupedValueSetAsync(string valueSetOID, string lang) {
            Telbezo.Obnotro.Elverio.Service.retrieveGroupedValueSetRequest inValue = new Telbezo.Obnotro.Elverio.Service.retrieveGroupedValueSetRequest();
            inValue.valueSetOID = valueSetOID;
            inValue.lang = lang;
            return ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).retrieveGroupedValueSetAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.updateConfidentialityCodeResponse Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.updateConfidentialityCode(Telbezo.Obnotro.Elverio.Service.updateConfidentialityCodeRequest request) {
            return base.Channel.updateConfidentialityCode(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.UpdateConfidentialityCodeResult updateConfidentialityCode(Telbezo.Obnotro.Elverio.Service.DocumentMetaInformation documentMetadata, Telbezo.Obnotro.Elverio.Service.GenCode newConfidentialityCode, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.updateConfidentialityCodeRequest inValue = new Telbezo.Obnotro.Elverio.Service.updateConfidentialityCodeRequest();
            inValue.documentMetadata = documentMetadata;
            inValue.newConfidentialityCode = newConfidentialityCode;
            inValue.sessionInfo = sessionInfo;
            Telbezo.Obnotro.Elverio.Service.updateConfidentialityCodeResponse retVal = ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).updateConfidentialityCode(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.updateConfidentialityCodeResponse> Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.updateConfidentialityCodeAsync(Telbezo.Obnotro.Elverio.Service.updateConfidentialityCodeRequest request) {
            return base.Channel.updateConfidentialityCodeAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.updateConfidentialityCodeResponse> updateConfidentialityCodeAsync(Telbezo.Obnotro.Elverio.Service.DocumentMetaInformation documentMetadata, Telbezo.Obnotro.Elverio.Service.GenCode newConfidentialityCode, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.updateConfidentialityCodeRequest inValue = new Telbezo.Obnotro.Elverio.Service.updateConfidentialityCodeRequest();
            inValue.documentMetadata = documentMetadata;
            inValue.newConfidentialityCode = newConfidentialityCode;
            inValue.sessionInfo = sessionInfo;
            return ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).updateConfidentialityCodeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.retrieveCodesResponse Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.retrieveCodes(Telbezo.Obnotro.Elverio.Service.retrieveCodesRequest request) {
            return base.Channel.retrieveCodes(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.CodeResponse retrieveCodes(string language) {
            Telbezo.Obnotro.Elverio.Service.retrieveCodesRequest inValue = new Telbezo.Obnotro.Elverio.Service.retrieveCodesRequest();
            inValue.language = language;
            Telbezo.Obnotro.Elverio.Service.retrieveCodesResponse retVal = ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).retrieveCodes(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.retrieveCodesResponse> Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.retrieveCodesAsync(Telbezo.Obnotro.Elverio.Service.retrieveCodesRequest request) {
            return base.Channel.retrieveCodesAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.retrieveCodesResponse> retrieveCodesAsync(string language) {
            Telbezo.Obnotro.Elverio.Service.retrieveCodesRequest inValue = new Telbezo.Obnotro.Elverio.Service.retrieveCodesRequest();
            inValue.language = language;
            return ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).retrieveCodesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.issueAssertionResponse Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.issueAssertion(Telbezo.Obnotro.Elverio.Service.issueAssertionRequest request) {
            return base.Channel.issueAssertion(request);
        }
        
        public string issueAssertion(Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.issueAssertionRequest inValue = new Telbezo.Obnotro.Elverio.Service.issueAssertionRequest();
            inValue.sessionInfo = sessionInfo;
            Telbezo.Obnotro.Elverio.Service.issueAssertionResponse retVal = ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).issueAssertion(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.issueAssertionResponse> Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.issueAssertionAsync(Telbezo.Obnotro.Elverio.Service.issueAssertionRequest request) {
            return base.Channel.issueAssertionAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.issueAssertionResponse> issueAssertionAsync(Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.issueAssertionRequest inValue = new Telbezo.Obnotro.Elverio.Service.issueAssertionRequest();
            inValue.sessionInfo = sessionInfo;
            return ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).issueAssertionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.findPatientsEnhancedResponse Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findPatientsEnhanced(Telbezo.Obnotro.Elverio.Service.findPatientsEnhancedRequest request) {
            return base.Channel.findPatientsEnhanced(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.FindPatientsEnhancedResult findPatientsEnhanced(Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo, int entriesPerPage, string continuationPointer, bool searchExternalDomains, bool restrictToSendingInstitution) {
            Telbezo.Obnotro.Elverio.Service.findPatientsEnhancedRequest inValue = new Telbezo.Obnotro.Elverio.Service.findPatientsEnhancedRequest();
            inValue.patientInfo = patientInfo;
            inValue.sessionInfo = sessionInfo;
            inValue.entriesPerPage = entriesPerPage;
            inValue.continuationPointer = continuationPointer;
            inValue.searchExternalDomains = searchExternalDomains;
            inValue.restrictToSendingInstitution = restrictToSendingInstitution;
            Telbezo.Obnotro.Elverio.Service.findPatientsEnhancedResponse retVal = ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findPatientsEnhanced(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findPatientsEnhancedResponse> Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findPatientsEnhancedAsync(Telbezo.Obnotro.Elverio.Service.findPatientsEnhancedRequest request) {
            return base.Channel.findPatientsEnhancedAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findPatientsEnhancedResponse> findPatientsEnhancedAsync(Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo, int entriesPerPage, string continuationPointer, bool searchExternalDomains, bool restrictToSendingInstitution) {
            Telbezo.Obnotro.Elverio.Service.findPatientsEnhancedRequest inValue = new Telbezo.Obnotro.Elverio.Service.findPatientsEnhancedRequest();
            inValue.patientInfo = patientInfo;
            inValue.sessionInfo = sessionInfo;
            inValue.entriesPerPage = entriesPerPage;
            inValue.continuationPointer = continuationPointer;
            inValue.searchExternalDomains = searchExternalDomains;
            inValue.restrictToSendingInstitution = restrictToSendingInstitution;
            return ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findPatientsEnhancedAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.findPatientsResponse Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findPatients(Telbezo.Obnotro.Elverio.Service.findPatientsRequest request) {
            return base.Channel.findPatients(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.FindPatientsResult findPatients(Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo, int entriesPerPage, string continuationPointer, bool searchExternalDomains) {
            Telbezo.Obnotro.Elverio.Service.findPatientsRequest inValue = new Telbezo.Obnotro.Elverio.Service.findPatientsRequest();
            inValue.patientInfo = patientInfo;
            inValue.sessionInfo = sessionInfo;
            inValue.entriesPerPage = entriesPerPage;
            inValue.continuationPointer = continuationPointer;
            inValue.searchExternalDomains = searchExternalDomains;
            Telbezo.Obnotro.Elverio.Service.findPatientsResponse retVal = ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findPatients(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findPatientsResponse> Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findPatientsAsync(Telbezo.Obnotro.Elverio.Service.findPatientsRequest request) {
            return base.Channel.findPatientsAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findPatientsResponse> findPatientsAsync(Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo, int entriesPerPage, string continuationPointer, bool searchExternalDomains) {
            Telbezo.Obnotro.Elverio.Service.findPatientsRequest inValue = new Telbezo.Obnotro.Elverio.Service.findPatientsRequest();
            inValue.patientInfo = patientInfo;
            inValue.sessionInfo = sessionInfo;
            inValue.entriesPerPage = entriesPerPage;
            inValue.continuationPointer = continuationPointer;
            inValue.searchExternalDomains = searchExternalDomains;
            return ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findPatientsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.findPatientResponse Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findPatient(Telbezo.Obnotro.Elverio.Service.findPatientRequest request) {
            return base.Channel.findPatient(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.FindPatientResult findPatient(Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo, bool searchExternalDomains) {
            Telbezo.Obnotro.Elverio.Service.findPatientRequest inValue = new Telbezo.Obnotro.Elverio.Service.findPatientRequest();
            inValue.patientInfo = patientInfo;
            inValue.sessionInfo = sessionInfo;
            inValue.searchExternalDomains = searchExternalDomains;
            Telbezo.Obnotro.Elverio.Service.findPatientResponse retVal = ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findPatient(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findPatientResponse> Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findPatientAsync(Telbezo.Obnotro.Elverio.Service.findPatientRequest request) {
            return base.Channel.findPatientAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findPatientResponse> findPatientAsync(Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo, bool searchExternalDomains) {
            Telbezo.Obnotro.Elverio.Service.findPatientRequest inValue = new Telbezo.Obnotro.Elverio.Service.findPatientRequest();
            inValue.patientInfo = patientInfo;
            inValue.sessionInfo = sessionInfo;
            inValue.searchExternalDomains = searchExternalDomains;
            return ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findPatientAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.findRelatedDocumentsResponse Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findRelatedDocuments(Telbezo.Obnotro.Elverio.Service.findRelatedDocumentsRequest request) {
            return base.Channel.findRelatedDocuments(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.DocumentsSearchResult findRelatedDocuments(Telbezo.Obnotro.Elverio.Service.DocumentMetadata documentMetadata, string[] relationTypes, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.findRelatedDocumentsRequest inValue = new Telbezo.Obnotro.Elverio.Service.findRelatedDocumentsRequest();
            inValue.documentMetadata = documentMetadata;
            inValue.relationTypes = relationTypes;
            inValue.sessionInfo = sessionInfo;
            Telbezo.Obnotro.Elverio.Service.findRelatedDocumentsResponse retVal = ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findRelatedDocuments(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findRelatedDocumentsResponse> Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findRelatedDocumentsAsync(Telbezo.Obnotro.Elverio.Service.findRelatedDocumentsRequest request) {
            return base.Channel.findRelatedDocumentsAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findRelatedDocumentsResponse> findRelatedDocumentsAsync(Telbezo.Obnotro.Elverio.Service.DocumentMetadata documentMetadata, string[] relationTypes, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.findRelatedDocumentsRequest inValue = new Telbezo.Obnotro.Elverio.Service.findRelatedDocumentsRequest();
            inValue.documentMetadata = documentMetadata;
            inValue.relationTypes = relationTypes;
            inValue.sessionInfo = sessionInfo;
            return ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findRelatedDocumentsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.findDocumentsResponse Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findDocuments(Telbezo.Obnotro.Elverio.Service.findDocumentsRequest request) {
            return base.Channel.findDocuments(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.DocumentsSearchResult findDocuments(Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo, Telbezo.Obnotro.Elverio.Service.FindDocumentsFilter findDocumentsFilter, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.findDocumentsRequest inValue = new Telbezo.Obnotro.Elverio.Service.findDocumentsRequest();
            inValue.patientInfo = patientInfo;
            inValue.findDocumentsFilter = findDocumentsFilter;
            inValue.sessionInfo = sessionInfo;
            Telbezo.Obnotro.Elverio.Service.findDocumentsResponse retVal = ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findDocuments(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findDocumentsResponse> Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findDocumentsAsync(Telbezo.Obnotro.Elverio.Service.findDocumentsRequest request) {
            return base.Channel.findDocumentsAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findDocumentsResponse> findDocumentsAsync(Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo, Telbezo.Obnotro.Elverio.Service.FindDocumentsFilter findDocumentsFilter, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.findDocumentsRequest inValue = new Telbezo.Obnotro.Elverio.Service.findDocumentsRequest();
            inValue.patientInfo = patientInfo;
            inValue.findDocumentsFilter = findDocumentsFilter;
            inValue.sessionInfo = sessionInfo;
            return ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findDocumentsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.findAllResponse Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findAll(Telbezo.Obnotro.Elverio.Service.findAllRequest request) {
            return base.Channel.findAll(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.FindAllResult findAll(Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo, bool searchExternal, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.findAllRequest inValue = new Telbezo.Obnotro.Elverio.Service.findAllRequest();
            inValue.patientInfo = patientInfo;
            inValue.searchExternal = searchExternal;
            inValue.sessionInfo = sessionInfo;
            Telbezo.Obnotro.Elverio.Service.findAllResponse retVal = ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findAll(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findAllResponse> Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findAllAsync(Telbezo.Obnotro.Elverio.Service.findAllRequest request) {
            return base.Channel.findAllAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findAllResponse> findAllAsync(Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo, bool searchExternal, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.findAllRequest inValue = new Telbezo.Obnotro.Elverio.Service.findAllRequest();
            inValue.patientInfo = patientInfo;
            inValue.searchExternal = searchExternal;
            inValue.sessionInfo = sessionInfo;
            return ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findAllAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.findPatientsExtendedResponse Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findPatientsExtended(Telbezo.Obnotro.Elverio.Service.findPatientsExtendedRequest request) {
            return base.Channel.findPatientsExtended(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.FindPatientsExtendedResult findPatientsExtended(Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo, int entriesPerPage, string continuationPointer) {
            Telbezo.Obnotro.Elverio.Service.findPatientsExtendedRequest inValue = new Telbezo.Obnotro.Elverio.Service.findPatientsExtendedRequest();
            inValue.patientInfo = patientInfo;
            inValue.sessionInfo = sessionInfo;
            inValue.entriesPerPage = entriesPerPage;
            inValue.continuationPointer = continuationPointer;
            Telbezo.Obnotro.Elverio.Service.findPatientsExtendedResponse retVal = ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findPatientsExtended(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findPatientsExtendedResponse> Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findPatientsExtendedAsync(Telbezo.Obnotro.Elverio.Service.findPatientsExtendedRequest request) {
            return base.Channel.findPatientsExtendedAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findPatientsExtendedResponse> findPatientsExtendedAsync(Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo, int entriesPerPage, string continuationPointer) {
            Telbezo.Obnotro.Elverio.Service.findPatientsExtendedRequest inValue = new Telbezo.Obnotro.Elverio.Service.findPatientsExtendedRequest();
            inValue.patientInfo = patientInfo;
            inValue.sessionInfo = sessionInfo;
            inValue.entriesPerPage = entriesPerPage;
            inValue.continuationPointer = continuationPointer;
            return ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findPatientsExtendedAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.retrieveValueSetResponse Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.retrieveValueSet(Telbezo.Obnotro.Elverio.Service.retrieveValueSetRequest request) {
            return base.Channel.retrieveValueSet(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.ValueSetResponse retrieveValueSet(string valueSetOID, string language) {
            Telbezo.Obnotro.Elverio.Service.retrieveValueSetRequest inValue = new Telbezo.Obnotro.Elverio.Service.retrieveValueSetRequest();
            inValue.valueSetOID = valueSetOID;
            inValue.language = language;
            Telbezo.Obnotro.Elverio.Service.retrieveValueSetResponse retVal = ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).retrieveValueSet(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.retrieveValueSetResponse> Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.retrieveValueSetAsync(Telbezo.Obnotro.Elverio.Service.retrieveValueSetRequest request) {
            return base.Channel.retrieveValueSetAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.retrieveValueSetResponse> retrieveValueSetAsync(string valueSetOID, string language) {
            Telbezo.Obnotro.Elverio.Service.retrieveValueSetRequest inValue = new Telbezo.Obnotro.Elverio.Service.retrieveValueSetRequest();
            inValue.valueSetOID = valueSetOID;
            inValue.language = language;
            return ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).retrieveValueSetAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.findDocumentsForFolderResponse Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findDocumentsForFolder(Telbezo.Obnotro.Elverio.Service.findDocumentsForFolderRequest request) {
            return base.Channel.findDocumentsForFolder(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.DocumentsSearchResult findDocumentsForFolder(Telbezo.Obnotro.Elverio.Service.Folder folder, Telbezo.Obnotro.Elverio.Service.FindDocumentsFilter findDocumentsFilter, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.findDocumentsForFolderRequest inValue = new Telbezo.Obnotro.Elverio.Service.findDocumentsForFolderRequest();
            inValue.folder = folder;
            inValue.findDocumentsFilter = findDocumentsFilter;
            inValue.sessionInfo = sessionInfo;
            Telbezo.Obnotro.Elverio.Service.findDocumentsForFolderResponse retVal = ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findDocumentsForFolder(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findDocumentsForFolderResponse> Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findDocumentsForFolderAsync(Telbezo.Obnotro.Elverio.Service.findDocumentsForFolderRequest request) {
            return base.Channel.findDocumentsForFolderAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findDocumentsForFolderResponse> findDocumentsForFolderAsync(Telbezo.Obnotro.Elverio.Service.Folder folder, Telbezo.Obnotro.Elverio.Service.FindDocumentsFilter findDocumentsFilter, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.findDocumentsForFolderRequest inValue = new Telbezo.Obnotro.Elverio.Service.findDocumentsForFolderRequest();
            inValue.folder = folder;
            inValue.findDocumentsFilter = findDocumentsFilter;
            inValue.sessionInfo = sessionInfo;
            return ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findDocumentsForFolderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.retrieveDocumentsResponse Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.retrieveDocuments(Telbezo.Obnotro.Elverio.Service.retrieveDocumentsRequest request) {
            return base.Channel.retrieveDocuments(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.RetrieveDocumentsResult retrieveDocuments(Telbezo.Obnotro.Elverio.Service.DocumentMetadata[] documentsMetadata, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.retrieveDocumentsRequest inValue = new Telbezo.Obnotro.Elverio.Service.retrieveDocumentsRequest();
            inValue.documentsMetadata = documentsMetadata;
            inValue.sessionInfo = sessionInfo;
            Telbezo.Obnotro.Elverio.Service.retrieveDocumentsResponse retVal = ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).retrieveDocuments(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.retrieveDocumentsResponse> Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.retrieveDocumentsAsync(Telbezo.Obnotro.Elverio.Service.retrieveDocumentsRequest request) {
            return base.Channel.retrieveDocumentsAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.retrieveDocumentsResponse> retrieveDocumentsAsync(Telbezo.Obnotro.Elverio.Service.DocumentMetadata[] documentsMetadata, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.retrieveDocumentsRequest inValue = new Telbezo.Obnotro.Elverio.Service.retrieveDocumentsRequest();
            inValue.documentsMetadata = documentsMetadata;
            inValue.sessionInfo = sessionInfo;
            return ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).retrieveDocumentsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.findFoldersResponse Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findFolders(Telbezo.Obnotro.Elverio.Service.findFoldersRequest request) {
            return base.Channel.findFolders(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.FindFoldersResult findFolders(Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo, Telbezo.Obnotro.Elverio.Service.FindFoldersFilter findFoldersFilter, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.findFoldersRequest inValue = new Telbezo.Obnotro.Elverio.Service.findFoldersRequest();
            inValue.patientInfo = patientInfo;
            inValue.findFoldersFilter = findFoldersFilter;
            inValue.sessionInfo = sessionInfo;
            Telbezo.Obnotro.Elverio.Service.findFoldersResponse retVal = ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findFolders(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findFoldersResponse> Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findFoldersAsync(Telbezo.Obnotro.Elverio.Service.findFoldersRequest request) {
            return base.Channel.findFoldersAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findFoldersResponse> findFoldersAsync(Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo, Telbezo.Obnotro.Elverio.Service.FindFoldersFilter findFoldersFilter, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.findFoldersRequest inValue = new Telbezo.Obnotro.Elverio.Service.findFoldersRequest();
            inValue.patientInfo = patientInfo;
            inValue.findFoldersFilter = findFoldersFilter;
            inValue.sessionInfo = sessionInfo;
            return ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findFoldersAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.findDocumentsByUniqueIDResponse Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findDocumentsByUniqueID(Telbezo.Obnotro.Elverio.Service.findDocumentsByUniqueIDRequest request) {
            return base.Channel.findDocumentsByUniqueID(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.DocumentsSearchResult findDocumentsByUniqueID(string[] uniqueIDs, string homeCommunityID, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.findDocumentsByUniqueIDRequest inValue = new Telbezo.Obnotro.Elverio.Service.findDocumentsByUniqueIDRequest();
            inValue.uniqueIDs = uniqueIDs;
            inValue.homeCommunityID = homeCommunityID;
            inValue.sessionInfo = sessionInfo;
            Telbezo.Obnotro.Elverio.Service.findDocumentsByUniqueIDResponse retVal = ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findDocumentsByUniqueID(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findDocumentsByUniqueIDResponse> Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findDocumentsByUniqueIDAsync(Telbezo.Obnotro.Elverio.Service.findDocumentsByUniqueIDRequest request) {
            return base.Channel.findDocumentsByUniqueIDAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findDocumentsByUniqueIDResponse> findDocumentsByUniqueIDAsync(string[] uniqueIDs, string homeCommunityID, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.findDocumentsByUniqueIDRequest inValue = new Telbezo.Obnotro.Elverio.Service.findDocumentsByUniqueIDRequest();
            inValue.uniqueIDs = uniqueIDs;
            inValue.homeCommunityID = homeCommunityID;
            inValue.sessionInfo = sessionInfo;
            return ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findDocumentsByUniqueIDAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.findPreviousDocumentsResponse Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findPreviousDocuments(Telbezo.Obnotro.Elverio.Service.findPreviousDocumentsRequest request) {
            return base.Channel.findPreviousDocuments(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.DocumentsSearchResult findPreviousDocuments(Telbezo.Obnotro.Elverio.Service.DocumentMetadata documentMetadata, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.findPreviousDocumentsRequest inValue = new Telbezo.Obnotro.Elverio.Service.findPreviousDocumentsRequest();
            inValue.documentMetadata = documentMetadata;
            inValue.sessionInfo = sessionInfo;
            Telbezo.Obnotro.Elverio.Service.findPreviousDocumentsResponse retVal = ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findPreviousDocuments(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findPreviousDocumentsResponse> Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findPreviousDocumentsAsync(Telbezo.Obnotro.Elverio.Service.findPreviousDocumentsRequest request) {
            return base.Channel.findPreviousDocumentsAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findPreviousDocumentsResponse> findPreviousDocumentsAsync(Telbezo.Obnotro.Elverio.Service.DocumentMetadata documentMetadata, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.findPreviousDocumentsRequest inValue = new Telbezo.Obnotro.Elverio.Service.findPreviousDocumentsRequest();
            inValue.documentMetadata = documentMetadata;
            inValue.sessionInfo = sessionInfo;
            return ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findPreviousDocumentsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.findDocumentsByReferenceIdResponse Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findDocumentsByReferenceId(Telbezo.Obnotro.Elverio.Service.findDocumentsByReferenceIdRequest request) {
            return base.Channel.findDocumentsByReferenceId(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.DocumentsSearchResult findDocumentsByReferenceId(Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo, Telbezo.Obnotro.Elverio.Service.ReferenceID referenceID, Telbezo.Obnotro.Elverio.Service.FindDocumentsFilter filter, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.findDocumentsByReferenceIdRequest inValue = new Telbezo.Obnotro.Elverio.Service.findDocumentsByReferenceIdRequest();
            inValue.patientInfo = patientInfo;
            inValue.referenceID = referenceID;
            inValue.filter = filter;
            inValue.sessionInfo = sessionInfo;
            Telbezo.Obnotro.Elverio.Service.findDocumentsByReferenceIdResponse retVal = ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findDocumentsByReferenceId(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findDocumentsByReferenceIdResponse> Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findDocumentsByReferenceIdAsync(Telbezo.Obnotro.Elverio.Service.findDocumentsByReferenceIdRequest request) {
            return base.Channel.findDocumentsByReferenceIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findDocumentsByReferenceIdResponse> findDocumentsByReferenceIdAsync(Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo, Telbezo.Obnotro.Elverio.Service.ReferenceID referenceID, Telbezo.Obnotro.Elverio.Service.FindDocumentsFilter filter, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.findDocumentsByReferenceIdRequest inValue = new Telbezo.Obnotro.Elverio.Service.findDocumentsByReferenceIdRequest();
            inValue.patientInfo = patientInfo;
            inValue.referenceID = referenceID;
            inValue.filter = filter;
            inValue.sessionInfo = sessionInfo;
            return ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findDocumentsByReferenceIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.retrieveImagesResponse Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.retrieveImages(Telbezo.Obnotro.Elverio.Service.retrieveImagesRequest request) {
            return base.Channel.retrieveImages(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.RetrieveImagesResult retrieveImages(Telbezo.Obnotro.Elverio.Service.StudyRequest[] studyRequests, string[] transferSyntaxUIDs, Telbezo.Obnotro.Elverio.Service.ID patientID, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.retrieveImagesRequest inValue = new Telbezo.Obnotro.Elverio.Service.retrieveImagesRequest();
            inValue.studyRequests = studyRequests;
            inValue.transferSyntaxUIDs = transferSyntaxUIDs;
            inValue.patientID = patientID;
            inValue.sessionInfo = sessionInfo;
            Telbezo.Obnotro.Elverio.Service.retrieveImagesResponse retVal = ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).retrieveImages(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.retrieveImagesResponse> Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.retrieveImagesAsync(Telbezo.Obnotro.Elverio.Service.retrieveImagesRequest request) {
            return base.Channel.retrieveImagesAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.retrieveImagesResponse> retrieveImagesAsync(Telbezo.Obnotro.Elverio.Service.StudyRequest[] studyRequests, string[] transferSyntaxUIDs, Telbezo.Obnotro.Elverio.Service.ID patientID, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.retrieveImagesRequest inValue = new Telbezo.Obnotro.Elverio.Service.retrieveImagesRequest();
            inValue.studyRequests = studyRequests;
            inValue.transferSyntaxUIDs = transferSyntaxUIDs;
            inValue.patientID = patientID;
            inValue.sessionInfo = sessionInfo;
            return ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).retrieveImagesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.findDocumentsByEntryUUIDResponse Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findDocumentsByEntryUUID(Telbezo.Obnotro.Elverio.Service.findDocumentsByEntryUUIDRequest request) {
            return base.Channel.findDocumentsByEntryUUID(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.DocumentsSearchResult findDocumentsByEntryUUID(string[] entryUUID, string homeCommunityID, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.findDocumentsByEntryUUIDRequest inValue = new Telbezo.Obnotro.Elverio.Service.findDocumentsByEntryUUIDRequest();
            inValue.entryUUID = entryUUID;
            inValue.homeCommunityID = homeCommunityID;
            inValue.sessionInfo = sessionInfo;
            Telbezo.Obnotro.Elverio.Service.findDocumentsByEntryUUIDResponse retVal = ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findDocumentsByEntryUUID(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findDocumentsByEntryUUIDResponse> Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType.findDocumentsByEntryUUIDAsync(Telbezo.Obnotro.Elverio.Service.findDocumentsByEntryUUIDRequest request) {
            return base.Channel.findDocumentsByEntryUUIDAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.findDocumentsByEntryUUIDResponse> findDocumentsByEntryUUIDAsync(string[] entryUUID, string homeCommunityID, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.findDocumentsByEntryUUIDRequest inValue = new Telbezo.Obnotro.Elverio.Service.findDocumentsByEntryUUIDRequest();
            inValue.entryUUID = entryUUID;
            inValue.homeCommunityID = homeCommunityID;
            inValue.sessionInfo = sessionInfo;
            return ((Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType)(this)).findDocumentsByEntryUUIDAsync(inValue);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.ConsumerAdaptorServiceHttpSoap12Endpoint)) {
                System.ServiceModel.Channels.CustomBinding result = new System.ServiceModel.Channels.CustomBinding();
                System.ServiceModel.Channels.TextMessageEncodingBindingElement textBindingElement = new System.ServiceModel.Channels.TextMessageEncodingBindingElement();
                textBindingElement.MessageVersion = System.ServiceModel.Channels.MessageVersion.CreateVersion(System.ServiceModel.EnvelopeVersion.Soap12, System.ServiceModel.Channels.AddressingVersion.None);
                result.Elements.Add(textBindingElement);
                System.ServiceModel.Channels.HttpTransportBindingElement httpBindingElement = new System.ServiceModel.Channels.HttpTransportBindingElement();
                httpBindingElement.AllowCookies = true;
                httpBindingElement.MaxBufferSize = int.MaxValue;
                httpBindingElement.MaxReceivedMessageSize = 2147483647;
                result.Elements.Add(httpBindingElement);
                return result;
            }
            if ((endpointConfiguration == EndpointConfiguration.ConsumerAdaptorServiceHttpSoap11Endpoint)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Es wurde kein Endpunkt mit dem Namen \"{0}\" gefunden.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.ConsumerAdaptorServiceHttpSoap12Endpoint)) {
                return new System.ServiceModel.EndpointAddress("http://consumer-reference.example:8080/Consumer/services/ConsumerAdaptorServ" +
                        "ice.ConsumerAdaptorServiceHttpSoap12Endpoint/");
            }
            if ((endpointConfiguration == EndpointConfiguration.ConsumerAdaptorServiceHttpSoap11Endpoint)) {
                return new System.ServiceModel.EndpointAddress("http://consumer-reference.example:8080/Consumer/services/ConsumerAdaptorServ" +
                        "ice.ConsumerAdaptorServiceHttpSoap11Endpoint/");
            }
            throw new System.InvalidOperationException(string.Format("Es wurde kein Endpunkt mit dem Namen \"{0}\" gefunden.", endpointConfiguration));
        }
        
        public enum EndpointConfiguration {
            
            ConsumerAdaptorServiceHttpSoap12Endpoint,
            
            ConsumerAdaptorServiceHttpSoap11Endpoint,
        }
    }
}

#pragma warning restore 1591
