namespace Telbezo.Obnotro.Elverio.Service
{
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.interfaces.sense.at", ConfigurationName="Telbezo.Obnotro.Elverio.Service.ConsumerAdaptorServicePortType")]
    public interface ConsumerAdaptorServicePortType
    {
        [System.ServiceModel.OperationContractAttribute(Action="urn:validateSignature", ReplyAction="urn:validateSignatureResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        validateSignatureResponse validateSignature(validateSignatureRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:validateSignature", ReplyAction="urn:validateSignatureResponse")]
        System.Threading.Tasks.Task<validateSignatureResponse> validateSignatureAsync(validateSignatureRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:retrieveGroupedValueSet", ReplyAction="urn:retrieveGroupedValueSetResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        retrieveGroupedValueSetResponse retrieveGroupedValueSet(retrieveGroupedValueSetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:retrieveGroupedValueSet", ReplyAction="urn:retrieveGroupedValueSetResponse")]
        System.Threading.Tasks.Task<retrieveGroupedValueSetResponse> retrieveGroupedValueSetAsync(retrieveGroupedValueSetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:updateConfidentialityCode", ReplyAction="urn:updateConfidentialityCodeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        updateConfidentialityCodeResponse updateConfidentialityCode(updateConfidentialityCodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:updateConfidentialityCode", ReplyAction="urn:updateConfidentialityCodeResponse")]
        System.Threading.Tasks.Task<updateConfidentialityCodeResponse> updateConfidentialityCodeAsync(updateConfidentialityCodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:retrieveCodes", ReplyAction="urn:retrieveCodesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        retrieveCodesResponse retrieveCodes(retrieveCodesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:retrieveCodes", ReplyAction="urn:retrieveCodesResponse")]
        System.Threading.Tasks.Task<retrieveCodesResponse> retrieveCodesAsync(retrieveCodesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:issueAssertion", ReplyAction="urn:issueAssertionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        issueAssertionResponse issueAssertion(issueAssertionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:issueAssertion", ReplyAction="urn:issueAssertionResponse")]
        System.Threading.Tasks.Task<issueAssertionResponse> issueAssertionAsync(issueAssertionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findPatientsEnhanced", ReplyAction="urn:findPatientsEnhancedResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        findPatientsEnhancedResponse findPatientsEnhanced(findPatientsEnhancedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findPatientsEnhanced", ReplyAction="urn:findPatientsEnhancedResponse")]
        System.Threading.Tasks.Task<findPatientsEnhancedResponse> findPatientsEnhancedAsync(findPatientsEnhancedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findPatients", ReplyAction="urn:findPatientsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        findPatientsResponse findPatients(findPatientsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findPatients", ReplyAction="urn:findPatientsResponse")]
        System.Threading.Tasks.Task<findPatientsResponse> findPatientsAsync(findPatientsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findPatient", ReplyAction="urn:findPatientResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        findPatientResponse findPatient(findPatientRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findPatient", ReplyAction="urn:findPatientResponse")]
        System.Threading.Tasks.Task<findPatientResponse> findPatientAsync(findPatientRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findRelatedDocuments", ReplyAction="urn:findRelatedDocumentsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        findRelatedDocumentsResponse findRelatedDocuments(findRelatedDocumentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findRelatedDocuments", ReplyAction="urn:findRelatedDocumentsResponse")]
        System.Threading.Tasks.Task<findRelatedDocumentsResponse> findRelatedDocumentsAsync(findRelatedDocumentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findDocuments", ReplyAction="urn:findDocumentsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        findDocumentsResponse findDocuments(findDocumentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findDocuments", ReplyAction="urn:findDocumentsResponse")]
        System.Threading.Tasks.Task<findDocumentsResponse> findDocumentsAsync(findDocumentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findAll", ReplyAction="urn:findAllResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        findAllResponse findAll(findAllRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findAll", ReplyAction="urn:findAllResponse")]
        System.Threading.Tasks.Task<findAllResponse> findAllAsync(findAllRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findPatientsExtended", ReplyAction="urn:findPatientsExtendedResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        findPatientsExtendedResponse findPatientsExtended(findPatientsExtendedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findPatientsExtended", ReplyAction="urn:findPatientsExtendedResponse")]
        System.Threading.Tasks.Task<findPatientsExtendedResponse> findPatientsExtendedAsync(findPatientsExtendedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:retrieveValueSet", ReplyAction="urn:retrieveValueSetResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        retrieveValueSetResponse retrieveValueSet(retrieveValueSetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:retrieveValueSet", ReplyAction="urn:retrieveValueSetResponse")]
        System.Threading.Tasks.Task<retrieveValueSetResponse> retrieveValueSetAsync(retrieveValueSetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findDocumentsForFolder", ReplyAction="urn:findDocumentsForFolderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        findDocumentsForFolderResponse findDocumentsForFolder(findDocumentsForFolderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findDocumentsForFolder", ReplyAction="urn:findDocumentsForFolderResponse")]
        System.Threading.Tasks.Task<findDocumentsForFolderResponse> findDocumentsForFolderAsync(findDocumentsForFolderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:retrieveDocuments", ReplyAction="urn:retrieveDocumentsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        retrieveDocumentsResponse retrieveDocuments(retrieveDocumentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:retrieveDocuments", ReplyAction="urn:retrieveDocumentsResponse")]
        System.Threading.Tasks.Task<retrieveDocumentsResponse> retrieveDocumentsAsync(retrieveDocumentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findFolders", ReplyAction="urn:findFoldersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        findFoldersResponse findFolders(findFoldersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findFolders", ReplyAction="urn:findFoldersResponse")]
        System.Threading.Tasks.Task<findFoldersResponse> findFoldersAsync(findFoldersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findDocumentsByUniqueID", ReplyAction="urn:findDocumentsByUniqueIDResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        findDocumentsByUniqueIDResponse findDocumentsByUniqueID(findDocumentsByUniqueIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findDocumentsByUniqueID", ReplyAction="urn:findDocumentsByUniqueIDResponse")]
        System.Threading.Tasks.Task<findDocumentsByUniqueIDResponse> findDocumentsByUniqueIDAsync(findDocumentsByUniqueIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findPreviousDocuments", ReplyAction="urn:findPreviousDocumentsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        findPreviousDocumentsResponse findPreviousDocuments(findPreviousDocumentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findPreviousDocuments", ReplyAction="urn:findPreviousDocumentsResponse")]
        System.Threading.Tasks.Task<findPreviousDocumentsResponse> findPreviousDocumentsAsync(findPreviousDocumentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findDocumentsByReferenceId", ReplyAction="urn:findDocumentsByReferenceIdResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        findDocumentsByReferenceIdResponse findDocumentsByReferenceId(findDocumentsByReferenceIdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findDocumentsByReferenceId", ReplyAction="urn:findDocumentsByReferenceIdResponse")]
        System.Threading.Tasks.Task<findDocumentsByReferenceIdResponse> findDocumentsByReferenceIdAsync(findDocumentsByReferenceIdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:retrieveImages", ReplyAction="urn:retrieveImagesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        retrieveImagesResponse retrieveImages(retrieveImagesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:retrieveImages", ReplyAction="urn:retrieveImagesResponse")]
        System.Threading.Tasks.Task<retrieveImagesResponse> retrieveImagesAsync(retrieveImagesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findDocumentsByEntryUUID", ReplyAction="urn:findDocumentsByEntryUUIDResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        findDocumentsByEntryUUIDResponse findDocumentsByEntryUUID(findDocumentsByEntryUUIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:findDocumentsByEntryUUID", ReplyAction="urn:findDocumentsByEntryUUIDResponse")]
        System.Threading.Tasks.Task<findDocumentsByEntryUUIDResponse> findDocumentsByEntryUUIDAsync(findDocumentsByEntryUUIDRequest request);
    }
}
