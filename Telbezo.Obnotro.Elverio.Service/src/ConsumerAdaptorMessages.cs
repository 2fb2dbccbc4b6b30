namespace Telbezo.Obnotro.Elverio.Service {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findDocumentsResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public partial class findDocumentsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.DocumentsSearchResult @return;
        
        public findDocumentsResponse() {
        }
        
        public findDocumentsResponse(Telbezo.Obnotro.Elverio.Service.DocumentsSearchResult @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findAll", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public partial class findAllRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        public bool searchExternal;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo;
        
        public findAllRequest() {
        }
        
        public findAllRequest(Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo, bool searchExternal, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            this.patientInfo = patientInfo;
            this.searchExternal = searchExternal;
            this.sessionInfo = sessionInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findAllResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public partial class findAllResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.FindAllResult @return;
        
        public findAllResponse() {
        }
        
        public findAllResponse(Telbezo.Obnotro.Elverio.Service.FindAllResult @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findPatientsExtended", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public partial class findPatientsExtendedRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=2)]
        public int entriesPerPage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string continuationPointer;
        
        public findPatientsExtendedRequest() {
        }
        
        public findPatientsExtendedRequest(Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo, int entriesPerPage, string continuationPointer) {
            this.patientInfo = patientInfo;
            this.sessionInfo = sessionInfo;
            this.entriesPerPage = entriesPerPage;
            this.continuationPointer = continuationPointer;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findPatientsExtendedResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public partial class findPatientsExtendedResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.FindPatientsExtendedResult @return;
        
        public findPatientsExtendedResponse() {
        }
        
        public findPatientsExtendedResponse(Telbezo.Obnotro.Elverio.Service.FindPatientsExtendedResult @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retrieveValueSet", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public partial class retrieveValueSetRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string valueSetOID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string language;
        
        public retrieveValueSetRequest() {
        }
        
        public retrieveValueSetRequest(string valueSetOID, string language) {
            this.valueSetOID = valueSetOID;
            this.language = language;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retrieveValueSetResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public partial class retrieveValueSetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.ValueSetResponse @return;
        
        public retrieveValueSetResponse() {
        }
        
        public retrieveValueSetResponse(Telbezo.Obnotro.Elverio.Service.ValueSetResponse @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findDocumentsForFolder", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public partial class findDocumentsForFolderRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.Folder folder;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.FindDocumentsFilter findDocumentsFilter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo;
        
        public findDocumentsForFolderRequest() {
        }
        
        public findDocumentsForFolderRequest(Telbezo.Obnotro.Elverio.Service.Folder folder, Telbezo.Obnotro.Elverio.Service.FindDocumentsFilter findDocumentsFilter, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            this.folder = folder;
            this.findDocumentsFilter = findDocumentsFilter;
            this.sessionInfo = sessionInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findDocumentsForFolderResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public partial class findDocumentsForFolderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.DocumentsSearchResult @return;
        
        public findDocumentsForFolderResponse() {
        }
        
        public findDocumentsForFolderResponse(Telbezo.Obnotro.Elverio.Service.DocumentsSearchResult @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retrieveDocuments", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public partial class retrieveDocumentsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("documentsMetadata", IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.DocumentMetadata[] documentsMetadata;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo;
        
        public retrieveDocumentsRequest() {
        }
        
        public retrieveDocumentsRequest(Telbezo.Obnotro.Elverio.Service.DocumentMetadata[] documentsMetadata, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            this.documentsMetadata = documentsMetadata;
            this.sessionInfo = sessionInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retrieveDocumentsResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public partial class retrieveDocumentsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.RetrieveDocumentsResult @return;
        
        public retrieveDocumentsResponse() {
        }
        
        public retrieveDocumentsResponse(Telbezo.Obnotro.Elverio.Service.RetrieveDocumentsResult @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findFolders", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public partial class findFoldersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.FindFoldersFilter findFoldersFilter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo;
        
        public findFoldersRequest() {
        }
        
        public findFoldersRequest(Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo, Telbezo.Obnotro.Elverio.Service.FindFoldersFilter findFoldersFilter, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            this.patientInfo = patientInfo;
            this.findFoldersFilter = findFoldersFilter;
            this.sessionInfo = sessionInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findFoldersResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public partial class findFoldersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.FindFoldersResult @return;
        
        public findFoldersResponse() {
        }
        
        public findFoldersResponse(Telbezo.Obnotro.Elverio.Service.FindFoldersResult @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findDocumentsByUniqueID", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public partial class findDocumentsByUniqueIDRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("uniqueIDs", IsNullable=true)]
        public string[] uniqueIDs;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string homeCommunityID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo;
        
        public findDocumentsByUniqueIDRequest() {
        }
        
        public findDocumentsByUniqueIDRequest(string[] uniqueIDs, string homeCommunityID, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            this.uniqueIDs = uniqueIDs;
            this.homeCommunityID = homeCommunityID;
            this.sessionInfo = sessionInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findDocumentsByUniqueIDResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public partial class findDocumentsByUniqueIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.DocumentsSearchResult @return;
        
        public findDocumentsByUniqueIDResponse() {
        }
        
        public findDocumentsByUniqueIDResponse(Telbezo.Obnotro.Elverio.Service.DocumentsSearchResult @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findPreviousDocuments", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public partial class findPreviousDocumentsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.DocumentMetadata documentMetadata;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo;
        
        public findPreviousDocumentsRequest() {
        }
        
        public findPreviousDocumentsRequest(Telbezo.Obnotro.Elverio.Service.DocumentMetadata documentMetadata, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            this.documentMetadata = documentMetadata;
            this.sessionInfo = sessionInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findPreviousDocumentsResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public partial class findPreviousDocumentsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.DocumentsSearchResult @return;
        
        public findPreviousDocumentsResponse() {
        }
        
        public findPreviousDocumentsResponse(Telbezo.Obnotro.Elverio.Service.DocumentsSearchResult @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findDocumentsByReferenceId", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public partial class findDocumentsByReferenceIdRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.ReferenceID referenceID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.FindDocumentsFilter filter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo;
        
        public findDocumentsByReferenceIdRequest() {
        }
        
        public findDocumentsByReferenceIdRequest(Telbezo.Obnotro.Elverio.Service.PatientInfo patientInfo, Telbezo.Obnotro.Elverio.Service.ReferenceID referenceID, Telbezo.Obnotro.Elverio.Service.FindDocumentsFilter filter, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            this.patientInfo = patientInfo;
            this.referenceID = referenceID;
            this.filter = filter;
            this.sessionInfo = sessionInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findDocumentsByReferenceIdResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public partial class findDocumentsByReferenceIdResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.DocumentsSearchResult @return;
        
        public findDocumentsByReferenceIdResponse() {
        }
        
        public findDocumentsByReferenceIdResponse(Telbezo.Obnotro.Elverio.Service.DocumentsSearchResult @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retrieveImages", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public partial class retrieveImagesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("studyRequests", IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.StudyRequest[] studyRequests;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("transferSyntaxUIDs", IsNullable=true)]
        public string[] transferSyntaxUIDs;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.ID patientID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo;
        
        public retrieveImagesRequest() {
        }
        
        public retrieveImagesRequest(Telbezo.Obnotro.Elverio.Service.StudyRequest[] studyRequests, string[] transferSyntaxUIDs, Telbezo.Obnotro.Elverio.Service.ID patientID, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            this.studyRequests = studyRequests;
            this.transferSyntaxUIDs = transferSyntaxUIDs;
            this.patientID = patientID;
            this.sessionInfo = sessionInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retrieveImagesResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public partial class retrieveImagesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.RetrieveImagesResult @return;
        
        public retrieveImagesResponse() {
        }
        
        public retrieveImagesResponse(Telbezo.Obnotro.Elverio.Service.RetrieveImagesResult @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findDocumentsByEntryUUID", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public partial class findDocumentsByEntryUUIDRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("entryUUID", IsNullable=true)]
        public string[] entryUUID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string homeCommunityID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo;
        
        public findDocumentsByEntryUUIDRequest() {
        }
        
        public findDocumentsByEntryUUIDRequest(string[] entryUUID, string homeCommunityID, Telbezo.Obnotro.Elverio.Service.SessionInfo sessionInfo) {
            this.entryUUID = entryUUID;
            this.homeCommunityID = homeCommunityID;
            this.sessionInfo = sessionInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="findDocumentsByEntryUUIDResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public partial class findDocumentsByEntryUUIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Telbezo.Obnotro.Elverio.Service.DocumentsSearchResult @return;
        
        public findDocumentsByEntryUUIDResponse() {
        }
        
        public findDocumentsByEntryUUIDResponse(Telbezo.Obnotro.Elverio.Service.DocumentsSearchResult @return) {
            this.@return = @return;
        }
    }
}
