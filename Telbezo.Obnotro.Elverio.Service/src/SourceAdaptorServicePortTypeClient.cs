namespace Telbezo.Obnotro.Elverio.Service {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public partial class SourceAdaptorServicePortTypeClient : System.ServiceModel.ClientBase<Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType>, Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType {
        
        /// <summary>
        /// Implementieren Sie diese partielle Methode, um die Dienst-Endpunktkonfiguration zu konfigurieren.
        /// </summary>
        /// <param name="serviceEndpoint">Der zu konfigurierende Endpunkt</param>
        /// <param name="clientCredentials">Anmeldeinformationen für Clients</param>
        static partial void ConfigureEndpoint(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.Description.ClientCredentials clientCredentials);
        
        /// <summary>
        /// Initialisieren Sie eine neue instance von klasse „SourceAdaptorServicePortTypeClient“.
        /// </summary>
        public SourceAdaptorServicePortTypeClient(EndpointConfiguration endpointConfiguration) : 
                base(SourceAdaptorServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), SourceAdaptorServicePortTypeClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        /// <summary>
        /// Initialisieren Sie eine neue instance von klasse „SourceAdaptorServicePortTypeClient“.
        /// </summary>
        public SourceAdaptorServicePortTypeClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(SourceAdaptorServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        /// <summary>
        /// Initialisieren Sie eine neue instance von klasse „SourceAdaptorServicePortTypeClient“.
        /// </summary>
        public SourceAdaptorServicePortTypeClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(SourceAdaptorServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        /// <summary>
        /// Initialisieren Sie eine neue instance von klasse „SourceAdaptorServicePortTypeClient“.
        /// </summary>
        public SourceAdaptorServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.associateDocumentsResponse Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.associateDocuments(Telbezo.Obnotro.Elverio.Service.associateDocumentsRequest request) {
            return base.Channel.associateDocuments(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.SubmitDocumentsResult associateDocuments(string parentDocumentID, Telbezo.Obnotro.Elverio.Service.RelatedDocument[] documents, Telbezo.Obnotro.Elverio.Service.SubmissionInfo submissionInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.associateDocumentsRequest inValue = new Telbezo.Obnotro.Elverio.Service.associateDocumentsRequest();
            inValue.parentDocumentID = parentDocumentID;
            inValue.documents = documents;
            inValue.submissionInfo = submissionInfo;
            inValue.sessionInfo = sessionInfo;
            Telbezo.Obnotro.Elverio.Service.associateDocumentsResponse retVal = ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).associateDocuments(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.associateDocumentsResponse> Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.associateDocumentsAsync(Telbezo.Obnotro.Elverio.Service.associateDocumentsRequest request) {
            return base.Channel.associateDocumentsAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.associateDocumentsResponse> associateDocumentsAsync(string parentDocumentID, Telbezo.Obnotro.Elverio.Service.RelatedDocument[] documents, Telbezo.Obnotro.Elverio.Service.SubmissionInfo submissionInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.associateDocumentsRequest inValue = new Telbezo.Obnotro.Elverio.Service.associateDocumentsRequest();
            inValue.parentDocumentID = parentDocumentID;
            inValue.documents = documents;
            inValue.submissionInfo = submissionInfo;
            inValue.sessionInfo = sessionInfo;
            return ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).associateDocumentsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.retrieveGroupedValueSetResponse Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.retrieveGroupedValueSet(Telbezo.Obnotro.Elverio.Service.retrieveGroupedValueSetRequest request) {
            return base.Channel.retrieveGroupedValueSet(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.GroupedValueSetResponse retrieveGroupedValueSet(string valueSetOID, string lang) {
            Telbezo.Obnotro.Elverio.Service.retrieveGroupedValueSetRequest inValue = new Telbezo.Obnotro.Elverio.Service.retrieveGroupedValueSetRequest();
            inValue.valueSetOID = valueSetOID;
            inValue.lang = lang;
            Telbezo.Obnotro.Elverio.Service.retrieveGroupedValueSetResponse retVal = ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).retrieveGroupedValueSet(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.retrieveGroupedValueSetResponse> Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.retrieveGroupedValueSetAsync(Telbezo.Obnotro.Elverio.Service.retrieveGroupedValueSetRequest request) {
            return base.Channel.retrieveGroupedValueSetAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.retrieveGroupedValueSetResponse> retrieveGroupedValueSetAsync(string valueSetOID, string lang) {
            Telbezo.Obnotro.Elverio.Service.retrieveGroupedValueSetRequest inValue = new Telbezo.Obnotro.Elverio.Service.retrieveGroupedValueSetRequest();
            inValue.valueSetOID = valueSetOID;
            inValue.lang = lang;
            return ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).retrieveGroupedValueSetAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.retrieveCodesResponse Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.retrieveCodes(Telbezo.Obnotro.Elverio.Service.retrieveCodesRequest request) {
            return base.Channel.retrieveCodes(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.CodeResponse retrieveCodes(string language) {
            Telbezo.Obnotro.Elverio.Service.retrieveCodesRequest inValue = new Telbezo.Obnotro.Elverio.Service.retrieveCodesRequest();
            inValue.language = language;
            Telbezo.Obnotro.Elverio.Service.retrieveCodesResponse retVal = ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).retrieveCodes(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.retrieveCodesResponse> Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.retrieveCodesAsync(Telbezo.Obnotro.Elverio.Service.retrieveCodesRequest request) {
            return base.Channel.retrieveCodesAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.retrieveCodesResponse> retrieveCodesAsync(string language) {
            Telbezo.Obnotro.Elverio.Service.retrieveCodesRequest inValue = new Telbezo.Obnotro.Elverio.Service.retrieveCodesRequest();
            inValue.language = language;
            return ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).retrieveCodesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.submitDocumentsNotificationReceiverResponse Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.submitDocumentsNotificationReceiver(Telbezo.Obnotro.Elverio.Service.submitDocumentsNotificationReceiverRequest request) {
            return base.Channel.submitDocumentsNotificationReceiver(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.SubmitDocumentsResult submitDocumentsNotificationReceiver(Telbezo.Obnotro.Elverio.Service.Document[] documents, Telbezo.Obnotro.Elverio.Service.SubmissionInfo submissionInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo, Telbezo.Obnotro.Elverio.Service.NotificationReceiver[] receivers) {
            Telbezo.Obnotro.Elverio.Service.submitDocumentsNotificationReceiverRequest inValue = new Telbezo.Obnotro.Elverio.Service.submitDocumentsNotificationReceiverRequest();
            inValue.documents = documents;
            inValue.submissionInfo = submissionInfo;
            inValue.sessionInfo = sessionInfo;
            inValue.receivers = receivers;
            Telbezo.Obnotro.Elverio.Service.submitDocumentsNotificationReceiverResponse retVal = ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).submitDocumentsNotificationReceiver(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.submitDocumentsNotificationReceiverResponse> Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.submitDocumentsNotificationReceiverAsync(Telbezo.Obnotro.Elverio.Service.submitDocumentsNotificationReceiverRequest request) {
            return base.Channel.submitDocumentsNotificationReceiverAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.submitDocumentsNotificationReceiverResponse> submitDocumentsNotificationReceiverAsync(Telbezo.Obnotro.Elverio.Service.Document[] documents, Telbezo.Obnotro.Elverio.Service.SubmissionInfo submissionInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo, Telbezo.Obnotro.Elverio.Service.NotificationReceiver[] receivers) {
            Telbezo.Obnotro.Elverio.Service.submitDocumentsNotificationReceiverRequest inValue = new Telbezo.Obnotro.Elverio.Service.submitDocumentsNotificationReceiverRequest();
            inValue.documents = documents;
            inValue.submissionInfo = submissionInfo;
            inValue.sessionInfo = sessionInfo;
            inValue.receivers = receivers;
            return ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).submitDocumentsNotificationReceiverAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.forwardDocumentsWithExpirationDateResponse Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.forwardDocumentsWithExpirationDate(Telbezo.Obnotro.Elverio.Service.forwardDocumentsWithExpirationDateRequest request) {
            return base.Channel.forwardDocumentsWithExpirationDate(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.SubmitDocumentsResult forwardDocumentsWithExpirationDate(string[] uniqueIds, Telbezo.Obnotro.Elverio.Service.SubmissionInfo submissionInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo, Telbezo.Obnotro.Elverio.Service.DocumentReceiver[] recipients, System.Nullable<System.DateTime> expirationDate, bool isPatientSender) {
            Telbezo.Obnotro.Elverio.Service.forwardDocumentsWithExpirationDateRequest inValue = new Telbezo.Obnotro.Elverio.Service.forwardDocumentsWithExpirationDateRequest();
            inValue.uniqueIds = uniqueIds;
            inValue.submissionInfo = submissionInfo;
            inValue.sessionInfo = sessionInfo;
            inValue.recipients = recipients;
            inValue.expirationDate = expirationDate;
            inValue.isPatientSender = isPatientSender;
            Telbezo.Obnotro.Elverio.Service.forwardDocumentsWithExpirationDateResponse retVal = ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).forwardDocumentsWithExpirationDate(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.forwardDocumentsWithExpirationDateResponse> Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.forwardDocumentsWithExpirationDateAsync(Telbezo.Obnotro.Elverio.Service.forwardDocumentsWithExpirationDateRequest request) {
            return base.Channel.forwardDocumentsWithExpirationDateAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.forwardDocumentsWithExpirationDateResponse> forwardDocumentsWithExpirationDateAsync(string[] uniqueIds, Telbezo.Obnotro.Elverio.Service.SubmissionInfo submissionInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo, Telbezo.Obnotro.Elverio.Service.DocumentReceiver[] recipients, System.Nullable<System.DateTime> expirationDate, bool isPatientSender) {
            Telbezo.Obnotro.Elverio.Service.forwardDocumentsWithExpirationDateRequest inValue = new Telbezo.Obnotro.Elverio.Service.forwardDocumentsWithExpirationDateRequest();
            inValue.uniqueIds = uniqueIds;
            inValue.submissionInfo = submissionInfo;
            inValue.sessionInfo = sessionInfo;
            inValue.recipients = recipients;
            inValue.expirationDate = expirationDate;
            inValue.isPatientSender = isPatientSender;
            return ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).forwardDocumentsWithExpirationDateAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.forwardDocumentsResponse Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.forwardDocuments(Telbezo.Obnotro.Elverio.Service.forwardDocumentsRequest request) {
            return base.Channel.forwardDocuments(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.SubmitDocumentsResult forwardDocuments(string[] uniqueIds, Telbezo.Obnotro.Elverio.Service.SubmissionInfo submissionInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo, Telbezo.Obnotro.Elverio.Service.DocumentReceiver[] recipients) {
            Telbezo.Obnotro.Elverio.Service.forwardDocumentsRequest inValue = new Telbezo.Obnotro.Elverio.Service.forwardDocumentsRequest();
            inValue.uniqueIds = uniqueIds;
            inValue.submissionInfo = submissionInfo;
            inValue.sessionInfo = sessionInfo;
            inValue.recipients = recipients;
            Telbezo.Obnotro.Elverio.Service.forwardDocumentsResponse retVal = ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).forwardDocuments(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.forwardDocumentsResponse> Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.forwardDocumentsAsync(Telbezo.Obnotro.Elverio.Service.forwardDocumentsRequest request) {
            return base.Channel.forwardDocumentsAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.forwardDocumentsResponse> forwardDocumentsAsync(string[] uniqueIds, Telbezo.Obnotro.Elverio.Service.SubmissionInfo submissionInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo, Telbezo.Obnotro.Elverio.Service.DocumentReceiver[] recipients) {
            Telbezo.Obnotro.Elverio.Service.forwardDocumentsRequest inValue = new Telbezo.Obnotro.Elverio.Service.forwardDocumentsRequest();
            inValue.uniqueIds = uniqueIds;
            inValue.submissionInfo = submissionInfo;
            inValue.sessionInfo = sessionInfo;
            inValue.recipients = recipients;
            return ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).forwardDocumentsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.updateDeletionStatusResponse Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.updateDeletionStatus(Telbezo.Obnotro.Elverio.Service.updateDeletionStatusRequest request) {
            return base.Channel.updateDeletionStatus(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.DeleteStatusUpdateResult updateDeletionStatus(Telbezo.Obnotro.Elverio.Service.DocumentMetadata documentMetadata, string newDeletionStatus, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.updateDeletionStatusRequest inValue = new Telbezo.Obnotro.Elverio.Service.updateDeletionStatusRequest();
            inValue.documentMetadata = documentMetadata;
            inValue.newDeletionStatus = newDeletionStatus;
            inValue.sessionInfo = sessionInfo;
            Telbezo.Obnotro.Elverio.Service.updateDeletionStatusResponse retVal = ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).updateDeletionStatus(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.updateDeletionStatusResponse> Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.updateDeletionStatusAsync(Telbezo.Obnotro.Elverio.Service.updateDeletionStatusRequest request) {
            return base.Channel.updateDeletionStatusAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.updateDeletionStatusResponse> updateDeletionStatusAsync(Telbezo.Obnotro.Elverio.Service.DocumentMetadata documentMetadata, string newDeletionStatus, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.updateDeletionStatusRequest inValue = new Telbezo.Obnotro.Elverio.Service.updateDeletionStatusRequest();
            inValue.documentMetadata = documentMetadata;
            inValue.newDeletionStatus = newDeletionStatus;
            inValue.sessionInfo = sessionInfo;
            return ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).updateDeletionStatusAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.deleteDocumentsResponse Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.deleteDocuments(Telbezo.Obnotro.Elverio.Service.deleteDocumentsRequest request) {
            return base.Channel.deleteDocuments(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.DeleteResult deleteDocuments(Telbezo.Obnotro.Elverio.Service.DocumentMetadata[] documentMetadata, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.deleteDocumentsRequest inValue = new Telbezo.Obnotro.Elverio.Service.deleteDocumentsRequest();
            inValue.documentMetadata = documentMetadata;
            inValue.sessionInfo = sessionInfo;
            Telbezo.Obnotro.Elverio.Service.deleteDocumentsResponse retVal = ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).deleteDocuments(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.deleteDocumentsResponse> Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.deleteDocumentsAsync(Telbezo.Obnotro.Elverio.Service.deleteDocumentsRequest request) {
            return base.Channel.deleteDocumentsAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.deleteDocumentsResponse> deleteDocumentsAsync(Telbezo.Obnotro.Elverio.Service.DocumentMetadata[] documentMetadata, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.deleteDocumentsRequest inValue = new Telbezo.Obnotro.Elverio.Service.deleteDocumentsRequest();
            inValue.documentMetadata = documentMetadata;
            inValue.sessionInfo = sessionInfo;
            return ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).deleteDocumentsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.retrieveValueSetResponse Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.retrieveValueSet(Telbezo.Obnotro.Elverio.Service.retrieveValueSetRequest request) {
            return base.Channel.retrieveValueSet(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.ValueSetResponse retrieveValueSet(string valueSetOID, string language) {
            Telbezo.Obnotro.Elverio.Service.retrieveValueSetRequest inValue = new Telbezo.Obnotro.Elverio.Service.retrieveValueSetRequest();
            inValue.valueSetOID = valueSetOID;
            inValue.language = language;
            Telbezo.Obnotro.Elverio.Service.retrieveValueSetResponse retVal = ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).retrieveValueSet(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.retrieveValueSetResponse> Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.retrieveValueSetAsync(Telbezo.Obnotro.Elverio.Service.retrieveValueSetRequest request) {
            return base.Channel.retrieveValueSetAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.retrieveValueSetResponse> retrieveValueSetAsync(string valueSetOID, string language) {
            Telbezo.Obnotro.Elverio.Service.retrieveValueSetRequest inValue = new Telbezo.Obnotro.Elverio.Service.retrieveValueSetRequest();
            inValue.valueSetOID = valueSetOID;
            inValue.language = language;
            return ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).retrieveValueSetAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.createPatientResponse Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.createPatient(Telbezo.Obnotro.Elverio.Service.createPatientRequest request) {
            return base.Channel.createPatient(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.CreatePatientResult createPatient(Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.createPatientRequest inValue = new Telbezo.Obnotro.Elverio.Service.createPatientRequest();
            inValue.patientInfo = patientInfo;
            inValue.sessionInfo = sessionInfo;
            Telbezo.Obnotro.Elverio.Service.createPatientResponse retVal = ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).createPatient(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.createPatientResponse> Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.createPatientAsync(Telbezo.Obnotro.Elverio.Service.createPatientRequest request) {
            return base.Channel.createPatientAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.createPatientResponse> createPatientAsync(Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.createPatientRequest inValue = new Telbezo.Obnotro.Elverio.Service.createPatientRequest();
            inValue.patientInfo = patientInfo;
            inValue.sessionInfo = sessionInfo;
            return ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).createPatientAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.addDocumentsToFolderResponse Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.addDocumentsToFolder(Telbezo.Obnotro.Elverio.Service.addDocumentsToFolderRequest request) {
            return base.Channel.addDocumentsToFolder(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.CreateFolderResult addDocumentsToFolder(Telbezo.Obnotro.Elverio.Service.Folder folder, Telbezo.Obnotro.Elverio.Service.Document[] documents, Telbezo.Obnotro.Elverio.Service.SubmissionInfo submissionInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.addDocumentsToFolderRequest inValue = new Telbezo.Obnotro.Elverio.Service.addDocumentsToFolderRequest();
            inValue.folder = folder;
            inValue.documents = documents;
            inValue.submissionInfo = submissionInfo;
            inValue.sessionInfo = sessionInfo;
            Telbezo.Obnotro.Elverio.Service.addDocumentsToFolderResponse retVal = ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).addDocumentsToFolder(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.addDocumentsToFolderResponse> Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.addDocumentsToFolderAsync(Telbezo.Obnotro.Elverio.Service.addDocumentsToFolderRequest request) {
            return base.Channel.addDocumentsToFolderAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.addDocumentsToFolderResponse> addDocumentsToFolderAsync(Telbezo.Obnotro.Elverio.Service.Folder folder, Telbezo.Obnotro.Elverio.Service.Document[] documents, Telbezo.Obnotro.Elverio.Service.SubmissionInfo submissionInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.addDocumentsToFolderRequest inValue = new Telbezo.Obnotro.Elverio.Service.addDocumentsToFolderRequest();
            inValue.folder = folder;
            inValue.documents = documents;
            inValue.submissionInfo = submissionInfo;
            inValue.sessionInfo = sessionInfo;
            return ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).addDocumentsToFolderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.convertDocumentResponse Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.convertDocument(Telbezo.Obnotro.Elverio.Service.convertDocumentRequest request) {
            return base.Channel.convertDocument(request);
        }
        
        public byte[] convertDocument(Telbezo.Obnotro.Elverio.Service.Document document) {
            Telbezo.Obnotro.Elverio.Service.convertDocumentRequest inValue = new Telbezo.Obnotro.Elverio.Service.convertDocumentRequest();
            inValue.document = document;
            Telbezo.Obnotro.Elverio.Service.convertDocumentResponse retVal = ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).convertDocument(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.convertDocumentResponse> Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.convertDocumentAsync(Telbezo.Obnotro.Elverio.Service.convertDocumentRequest request) {
            return base.Channel.convertDocumentAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.convertDocumentResponse> convertDocumentAsync(Telbezo.Obnotro.Elverio.Service.Document document) {
            Telbezo.Obnotro.Elverio.Service.convertDocumentRequest inValue = new Telbezo.Obnotro.Elverio.Service.convertDocumentRequest();
            inValue.document = document;
            return ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).convertDocumentAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.resolveDocumentUniqueIDResponse Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.resolveDocumentUniqueID(Telbezo.Obnotro.Elverio.Service.resolveDocumentUniqueIDRequest request) {
            return base.Channel.resolveDocumentUniqueID(request);
        }
        
        public string resolveDocumentUniqueID(string kisDocID) {
            Telbezo.Obnotro.Elverio.Service.resolveDocumentUniqueIDRequest inValue = new Telbezo.Obnotro.Elverio.Service.resolveDocumentUniqueIDRequest();
            inValue.kisDocID = kisDocID;
            Telbezo.Obnotro.Elverio.Service.resolveDocumentUniqueIDResponse retVal = ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).resolveDocumentUniqueID(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.resolveDocumentUniqueIDResponse> Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.resolveDocumentUniqueIDAsync(Telbezo.Obnotro.Elverio.Service.resolveDocumentUniqueIDRequest request) {
            return base.Channel.resolveDocumentUniqueIDAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.resolveDocumentUniqueIDResponse> resolveDocumentUniqueIDAsync(string kisDocID) {
            Telbezo.Obnotro.Elverio.Service.resolveDocumentUniqueIDRequest inValue = new Telbezo.Obnotro.Elverio.Service.resolveDocumentUniqueIDRequest();
            inValue.kisDocID = kisDocID;
            return ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).resolveDocumentUniqueIDAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.deprecateDocumentResponse Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.deprecateDocument(Telbezo.Obnotro.Elverio.Service.deprecateDocumentRequest request) {
            return base.Channel.deprecateDocument(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.SubmitDocumentsResult deprecateDocument(string documentID, Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo, Telbezo.Obnotro.Elverio.Service.SubmissionInfo submissionInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.deprecateDocumentRequest inValue = new Telbezo.Obnotro.Elverio.Service.deprecateDocumentRequest();
            inValue.documentID = documentID;
            inValue.patientInfo = patientInfo;
            inValue.submissionInfo = submissionInfo;
            inValue.sessionInfo = sessionInfo;
            Telbezo.Obnotro.Elverio.Service.deprecateDocumentResponse retVal = ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).deprecateDocument(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.deprecateDocumentResponse> Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.deprecateDocumentAsync(Telbezo.Obnotro.Elverio.Service.deprecateDocumentRequest request) {
            return base.Channel.deprecateDocumentAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.deprecateDocumentResponse> deprecateDocumentAsync(string documentID, Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo, Telbezo.Obnotro.Elverio.Service.SubmissionInfo submissionInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.deprecateDocumentRequest inValue = new Telbezo.Obnotro.Elverio.Service.deprecateDocumentRequest();
            inValue.documentID = documentID;
            inValue.patientInfo = patientInfo;
            inValue.submissionInfo = submissionInfo;
            inValue.sessionInfo = sessionInfo;
            return ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).deprecateDocumentAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.submitDocumentsDocumentReceiverResponse Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.submitDocumentsDocumentReceiver(Telbezo.Obnotro.Elverio.Service.submitDocumentsDocumentReceiverRequest request) {
            return base.Channel.submitDocumentsDocumentReceiver(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.SubmitDocumentsResult submitDocumentsDocumentReceiver(Telbezo.Obnotro.Elverio.Service.Document[] documents, Telbezo.Obnotro.Elverio.Service.SubmissionInfo submissionInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo, Telbezo.Obnotro.Elverio.Service.DocumentReceiver[] receivers) {
            Telbezo.Obnotro.Elverio.Service.submitDocumentsDocumentReceiverRequest inValue = new Telbezo.Obnotro.Elverio.Service.submitDocumentsDocumentReceiverRequest();
            inValue.documents = documents;
            inValue.submissionInfo = submissionInfo;
            inValue.sessionInfo = sessionInfo;
            inValue.receivers = receivers;
            Telbezo.Obnotro.Elverio.Service.submitDocumentsDocumentReceiverResponse retVal = ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).submitDocumentsDocumentReceiver(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.submitDocumentsDocumentReceiverResponse> Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.submitDocumentsDocumentReceiverAsync(Telbezo.Obnotro.Elverio.Service.submitDocumentsDocumentReceiverRequest request) {
            return base.Channel.submitDocumentsDocumentReceiverAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.submitDocumentsDocumentReceiverResponse> submitDocumentsDocumentReceiverAsync(Telbezo.Obnotro.Elverio.Service.Document[] documents, Telbezo.Obnotro.Elverio.Service.SubmissionInfo submissionInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo, Telbezo.Obnotro.Elverio.Service.DocumentReceiver[] receivers) {
            Telbezo.Obnotro.Elverio.Service.submitDocumentsDocumentReceiverRequest inValue = new Telbezo.Obnotro.Elverio.Service.submitDocumentsDocumentReceiverRequest();
            inValue.documents = documents;
            inValue.submissionInfo = submissionInfo;
            inValue.sessionInfo = sessionInfo;
            inValue.receivers = receivers;
            return ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).submitDocumentsDocumentReceiverAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.createFolderResponse Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.createFolder(Telbezo.Obnotro.Elverio.Service.createFolderRequest request) {
            return base.Channel.createFolder(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.CreateFolderResult createFolder(Telbezo.Obnotro.Elverio.Service.Folder folder, Telbezo.Obnotro.Elverio.Service.SubmissionInfo submissionInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.createFolderRequest inValue = new Telbezo.Obnotro.Elverio.Service.createFolderRequest();
            inValue.folder = folder;
            inValue.submissionInfo = submissionInfo;
            inValue.sessionInfo = sessionInfo;
            Telbezo.Obnotro.Elverio.Service.createFolderResponse retVal = ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).createFolder(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.createFolderResponse> Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.createFolderAsync(Telbezo.Obnotro.Elverio.Service.createFolderRequest request) {
            return base.Channel.createFolderAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.createFolderResponse> createFolderAsync(Telbezo.Obnotro.Elverio.Service.Folder folder, Telbezo.Obnotro.Elverio.Service.SubmissionInfo submissionInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.createFolderRequest inValue = new Telbezo.Obnotro.Elverio.Service.createFolderRequest();
            inValue.folder = folder;
            inValue.submissionInfo = submissionInfo;
            inValue.sessionInfo = sessionInfo;
            return ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).createFolderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Obnotro.Elverio.Service.submitDocumentsResponse Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.submitDocuments(Telbezo.Obnotro.Elverio.Service.submitDocumentsRequest request) {
            return base.Channel.submitDocuments(request);
        }
        
        public Telbezo.Obnotro.Elverio.Service.SubmitDocumentsResult submitDocuments(Telbezo.Obnotro.Elverio.Service.Document[] documents, Telbezo.Obnotro.Elverio.Service.SubmissionInfo submissionInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.submitDocumentsRequest inValue = new Telbezo.Obnotro.Elverio.Service.submitDocumentsRequest();
            inValue.documents = documents;
            inValue.submissionInfo = submissionInfo;
            inValue.sessionInfo = sessionInfo;
            Telbezo.Obnotro.Elverio.Service.submitDocumentsResponse retVal = ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).submitDocuments(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.submitDocumentsResponse> Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType.submitDocumentsAsync(Telbezo.Obnotro.Elverio.Service.submitDocumentsRequest request) {
            return base.Channel.submitDocumentsAsync(request);
        }
        
        public System.Threading.Tasks.Task<Telbezo.Obnotro.Elverio.Service.submitDocumentsResponse> submitDocumentsAsync(Telbezo.Obnotro.Elverio.Service.Document[] documents, Telbezo.Obnotro.Elverio.Service.SubmissionInfo submissionInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            Telbezo.Obnotro.Elverio.Service.submitDocumentsRequest inValue = new Telbezo.Obnotro.Elverio.Service.submitDocumentsRequest();
            inValue.documents = documents;
            inValue.submissionInfo = submissionInfo;
            inValue.sessionInfo = sessionInfo;
            return ((Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType)(this)).submitDocumentsAsync(inValue);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.SourceAdaptorServiceHttpSoap11Endpoint)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            if ((endpointConfiguration == EndpointConfiguration.SourceAdaptorServiceHttpSoap12Endpoint)) {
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
            throw new System.InvalidOperationException(string.Format("Es wurde kein Endpunkt mit dem Namen \"{0}\" gefunden.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.SourceAdaptorServiceHttpSoap11Endpoint)) {
                return new System.ServiceModel.EndpointAddress("http://ehealth-reference.example:8080/Source/services/SourceAdaptorService.S" +
                        "ourceAdaptorServiceHttpSoap11Endpoint/");
            }
            if ((endpointConfiguration == EndpointConfiguration.SourceAdaptorServiceHttpSoap12Endpoint)) {
                return new System.ServiceModel.EndpointAddress("http://ehealth-reference.example:8080/Source/services/SourceAdaptorService.S" +
                        "ourceAdaptorServiceHttpSoap12Endpoint/");
            }
            throw new System.InvalidOperationException(string.Format("Es wurde kein Endpunkt mit dem Namen \"{0}\" gefunden.", endpointConfiguration));
        }
        
        public enum EndpointConfiguration {
            
            SourceAdaptorServiceHttpSoap11Endpoint,
            
            SourceAdaptorServiceHttpSoap12Endpoint,
        }
    }
}
