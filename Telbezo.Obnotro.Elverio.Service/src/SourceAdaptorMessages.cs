namespace Telbezo.Obnotro.Elverio.Service {
    using System;
    using System.ServiceModel;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="associateDocuments", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class associateDocumentsRequest {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string parentDocumentID;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("documents", IsNullable=true)]
        public RelatedDocument[] documents;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubmissionInfo submissionInfo;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SessionInfo sessionInfo;
        
        public associateDocumentsRequest() {
        }
        
        public associateDocumentsRequest(string parentDocumentID, RelatedDocument[] documents, SubmissionInfo submissionInfo, SessionInfo sessionInfo) {
            this.parentDocumentID = parentDocumentID;
            this.documents = documents;
            this.submissionInfo = submissionInfo;
            this.sessionInfo = sessionInfo;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="associateDocumentsResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class associateDocumentsResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubmitDocumentsResult @return;
        
        public associateDocumentsResponse() {
        }
        
        public associateDocumentsResponse(SubmitDocumentsResult @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="submitDocumentsNotificationReceiver", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class submitDocumentsNotificationReceiverRequest {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("documents", IsNullable=true)]
        public Document[] documents;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubmissionInfo submissionInfo;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SessionInfo sessionInfo;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("receivers", IsNullable=true)]
        public NotificationReceiver[] receivers;
        
        public submitDocumentsNotificationReceiverRequest() {
        }
        
        public submitDocumentsNotificationReceiverRequest(Document[] documents, SubmissionInfo submissionInfo, SessionInfo sessionInfo, NotificationReceiver[] receivers) {
            this.documents = documents;
            this.submissionInfo = submissionInfo;
            this.sessionInfo = sessionInfo;
            this.receivers = receivers;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="submitDocumentsNotificationReceiverResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class submitDocumentsNotificationReceiverResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubmitDocumentsResult @return;
        
        public submitDocumentsNotificationReceiverResponse() {
        }
        
        public submitDocumentsNotificationReceiverResponse(SubmitDocumentsResult @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="forwardDocumentsWithExpirationDate", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class forwardDocumentsWithExpirationDateRequest {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("uniqueIds", IsNullable=true)]
        public string[] uniqueIds;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubmissionInfo submissionInfo;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SessionInfo sessionInfo;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("recipients", IsNullable=true)]
        public DocumentReceiver[] recipients;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> expirationDate;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=5)]
        public bool isPatientSender;
        
        public forwardDocumentsWithExpirationDateRequest() {
        }
        
        public forwardDocumentsWithExpirationDateRequest(string[] uniqueIds, SubmissionInfo submissionInfo, SessionInfo sessionInfo, DocumentReceiver[] recipients, System.Nullable<System.DateTime> expirationDate, bool isPatientSender) {
            this.uniqueIds = uniqueIds;
            this.submissionInfo = submissionInfo;
            this.sessionInfo = sessionInfo;
            this.recipients = recipients;
            this.expirationDate = expirationDate;
            this.isPatientSender = isPatientSender;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="forwardDocumentsWithExpirationDateResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class forwardDocumentsWithExpirationDateResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubmitDocumentsResult @return;
        
        public forwardDocumentsWithExpirationDateResponse() {
        }
        
        public forwardDocumentsWithExpirationDateResponse(SubmitDocumentsResult @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="forwardDocuments", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class forwardDocumentsRequest {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("uniqueIds", IsNullable=true)]
        public string[] uniqueIds;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubmissionInfo submissionInfo;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SessionInfo sessionInfo;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("recipients", IsNullable=true)]
        public DocumentReceiver[] recipients;
        
        public forwardDocumentsRequest() {
        }
        
        public forwardDocumentsRequest(string[] uniqueIds, SubmissionInfo submissionInfo, SessionInfo sessionInfo, DocumentReceiver[] recipients) {
            this.uniqueIds = uniqueIds;
            this.submissionInfo = submissionInfo;
            this.sessionInfo = sessionInfo;
            this.recipients = recipients;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="forwardDocumentsResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class forwardDocumentsResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubmitDocumentsResult @return;
        
        public forwardDocumentsResponse() {
        }
        
        public forwardDocumentsResponse(SubmitDocumentsResult @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="updateDeletionStatus", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class updateDeletionStatusRequest {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DocumentMetadata documentMetadata;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string newDeletionStatus;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SessionInfo sessionInfo;
        
        public updateDeletionStatusRequest() {
        }
        
        public updateDeletionStatusRequest(DocumentMetadata documentMetadata, string newDeletionStatus, SessionInfo sessionInfo) {
            this.documentMetadata = documentMetadata;
            this.newDeletionStatus = newDeletionStatus;
            this.sessionInfo = sessionInfo;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="updateDeletionStatusResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class updateDeletionStatusResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DeleteStatusUpdateResult @return;
        
        public updateDeletionStatusResponse() {
        }
        
        public updateDeletionStatusResponse(DeleteStatusUpdateResult @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="deleteDocuments", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class deleteDocumentsRequest {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("documentMetadata", IsNullable=true)]
        public DocumentMetadata[] documentMetadata;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SessionInfo sessionInfo;
        
        public deleteDocumentsRequest() {
        }
        
        public deleteDocumentsRequest(DocumentMetadata[] documentMetadata, SessionInfo sessionInfo) {
            this.documentMetadata = documentMetadata;
            this.sessionInfo = sessionInfo;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="deleteDocumentsResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class deleteDocumentsResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DeleteResult @return;
        
        public deleteDocumentsResponse() {
        }
        
        public deleteDocumentsResponse(DeleteResult @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="createPatient", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class createPatientRequest {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PatientInfo patientInfo;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SessionInfo sessionInfo;
        
        public createPatientRequest() {
        }
        
        public createPatientRequest(PatientInfo patientInfo, SessionInfo sessionInfo) {
            this.patientInfo = patientInfo;
            this.sessionInfo = sessionInfo;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="createPatientResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class createPatientResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CreatePatientResult @return;
        
        public createPatientResponse() {
        }
        
        public createPatientResponse(CreatePatientResult @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="addDocumentsToFolder", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class addDocumentsToFolderRequest {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Folder folder;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("documents", IsNullable=true)]
        public Document[] documents;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubmissionInfo submissionInfo;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SessionInfo sessionInfo;
        
        public addDocumentsToFolderRequest() {
        }
        
        public addDocumentsToFolderRequest(Folder folder, Document[] documents, SubmissionInfo submissionInfo, SessionInfo sessionInfo) {
            this.folder = folder;
            this.documents = documents;
            this.submissionInfo = submissionInfo;
            this.sessionInfo = sessionInfo;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="addDocumentsToFolderResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class addDocumentsToFolderResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CreateFolderResult @return;
        
        public addDocumentsToFolderResponse() {
        }
        
        public addDocumentsToFolderResponse(CreateFolderResult @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="convertDocument", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class convertDocumentRequest {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Document document;
        
        public convertDocumentRequest() {
        }
        
        public convertDocumentRequest(Document document) {
            this.document = document;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="convertDocumentResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class convertDocumentResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] @return;
        
        public convertDocumentResponse() {
        }
        
        public convertDocumentResponse(byte[] @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="resolveDocumentUniqueID", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class resolveDocumentUniqueIDRequest {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string kisDocID;
        
        public resolveDocumentUniqueIDRequest() {
        }
        
        public resolveDocumentUniqueIDRequest(string kisDocID) {
            this.kisDocID = kisDocID;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="resolveDocumentUniqueIDResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class resolveDocumentUniqueIDResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string @return;
        
        public resolveDocumentUniqueIDResponse() {
        }
        
        public resolveDocumentUniqueIDResponse(string @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="deprecateDocument", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class deprecateDocumentRequest {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string documentID;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PatientInfo patientInfo;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubmissionInfo submissionInfo;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SessionInfo sessionInfo;
        
        public deprecateDocumentRequest() {
        }
        
        public deprecateDocumentRequest(string documentID, PatientInfo patientInfo, SubmissionInfo submissionInfo, SessionInfo sessionInfo) {
            this.documentID = documentID;
            this.patientInfo = patientInfo;
            this.submissionInfo = submissionInfo;
            this.sessionInfo = sessionInfo;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="deprecateDocumentResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class deprecateDocumentResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubmitDocumentsResult @return;
        
        public deprecateDocumentResponse() {
        }
        
        public deprecateDocumentResponse(SubmitDocumentsResult @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="submitDocumentsDocumentReceiver", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class submitDocumentsDocumentReceiverRequest {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("documents", IsNullable=true)]
        public Document[] documents;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubmissionInfo submissionInfo;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SessionInfo sessionInfo;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("receivers", IsNullable=true)]
        public DocumentReceiver[] receivers;
        
        public submitDocumentsDocumentReceiverRequest() {
        }
        
        public submitDocumentsDocumentReceiverRequest(Document[] documents, SubmissionInfo submissionInfo, SessionInfo sessionInfo, DocumentReceiver[] receivers) {
            this.documents = documents;
            this.submissionInfo = submissionInfo;
            this.sessionInfo = sessionInfo;
            this.receivers = receivers;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="submitDocumentsDocumentReceiverResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class submitDocumentsDocumentReceiverResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubmitDocumentsResult @return;
        
        public submitDocumentsDocumentReceiverResponse() {
        }
        
        public submitDocumentsDocumentReceiverResponse(SubmitDocumentsResult @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="createFolder", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class createFolderRequest {
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Folder folder;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubmissionInfo submissionInfo;
        
        [MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SessionInfo sessionInfo;
        
        public createFolderRequest() {
        }
        
        public createFolderRequest(Folder folder, SubmissionInfo submissionInfo, SessionInfo sessionInfo) {
            this.folder = folder;
            this.submissionInfo = submissionInfo;
            this.sessionInfo = sessionInfo;
        }
    }
}
