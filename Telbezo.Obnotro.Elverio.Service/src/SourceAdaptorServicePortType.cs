#pragma warning disable 1591

namespace Telbezo.Obnotro.Elverio.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.interfaces.sense.at", ConfigurationName="Telbezo.Obnotro.Elverio.Service.SourceAdaptorServicePortType")]
    public interface SourceAdaptorServicePortType {
        
        // CODEGEN: Parameter 'return' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="urn:associateDocuments", ReplyAction="urn:associateDocumentsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        associateDocumentsResponse associateDocuments(associateDocumentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:associateDocuments", ReplyAction="urn:associateDocumentsResponse")]
        System.Threading.Tasks.Task<associateDocumentsResponse> associateDocumentsAsync(associateDocumentsRequest request);
        
        // CODEGEN: Parameter 'return' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="urn:retrieveGroupedValueSet", ReplyAction="urn:retrieveGroupedValueSetResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        retrieveGroupedValueSetResponse retrieveGroupedValueSet(retrieveGroupedValueSetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:retrieveGroupedValueSet", ReplyAction="urn:retrieveGroupedValueSetResponse")]
        System.Threading.Tasks.Task<retrieveGroupedValueSetResponse> retrieveGroupedValueSetAsync(retrieveGroupedValueSetRequest request);
        
        // CODEGEN: Parameter 'return' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="urn:retrieveCodes", ReplyAction="urn:retrieveCodesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        retrieveCodesResponse retrieveCodes(retrieveCodesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:retrieveCodes", ReplyAction="urn:retrieveCodesResponse")]
        System.Threading.Tasks.Task<retrieveCodesResponse> retrieveCodesAsync(retrieveCodesRequest request);
        
        // CODEGEN: Parameter 'return' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="urn:submitDocumentsNotificationReceiver", ReplyAction="urn:submitDocumentsNotificationReceiverResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        submitDocumentsNotificationReceiverResponse submitDocumentsNotificationReceiver(submitDocumentsNotificationReceiverRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:submitDocumentsNotificationReceiver", ReplyAction="urn:submitDocumentsNotificationReceiverResponse")]
        System.Threading.Tasks.Task<submitDocumentsNotificationReceiverResponse> submitDocumentsNotificationReceiverAsync(submitDocumentsNotificationReceiverRequest request);
        
        // CODEGEN: Parameter 'return' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="urn:forwardDocumentsWithExpirationDate", ReplyAction="urn:forwardDocumentsWithExpirationDateResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        forwardDocumentsWithExpirationDateResponse forwardDocumentsWithExpirationDate(forwardDocumentsWithExpirationDateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:forwardDocumentsWithExpirationDate", ReplyAction="urn:forwardDocumentsWithExpirationDateResponse")]
        System.Threading.Tasks.Task<forwardDocumentsWithExpirationDateResponse> forwardDocumentsWithExpirationDateAsync(forwardDocumentsWithExpirationDateRequest request);
        
        // CODEGEN: Parameter 'return' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="urn:forwardDocuments", ReplyAction="urn:forwardDocumentsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        forwardDocumentsResponse forwardDocuments(forwardDocumentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:forwardDocuments", ReplyAction="urn:forwardDocumentsResponse")]
        System.Threading.Tasks.Task<forwardDocumentsResponse> forwardDocumentsAsync(forwardDocumentsRequest request);
        
        // CODEGEN: Parameter 'return' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="urn:updateDeletionStatus", ReplyAction="urn:updateDeletionStatusResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        updateDeletionStatusResponse updateDeletionStatus(updateDeletionStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:updateDeletionStatus", ReplyAction="urn:updateDeletionStatusResponse")]
        System.Threading.Tasks.Task<updateDeletionStatusResponse> updateDeletionStatusAsync(updateDeletionStatusRequest request);
        
        // CODEGEN: Parameter 'return' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="urn:deleteDocuments", ReplyAction="urn:deleteDocumentsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        deleteDocumentsResponse deleteDocuments(deleteDocumentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:deleteDocuments", ReplyAction="urn:deleteDocumentsResponse")]
        System.Threading.Tasks.Task<deleteDocumentsResponse> deleteDocumentsAsync(deleteDocumentsRequest request);
        
        // CODEGEN: Parameter 'return' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="urn:retrieveValueSet", ReplyAction="urn:retrieveValueSetResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        retrieveValueSetResponse retrieveValueSet(retrieveValueSetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:retrieveValueSet", ReplyAction="urn:retrieveValueSetResponse")]
        System.Threading.Tasks.Task<retrieveValueSetResponse> retrieveValueSetAsync(retrieveValueSetRequest request);
        
        // CODEGEN: Parameter 'return' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="urn:createPatient", ReplyAction="urn:createPatientResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        createPatientResponse createPatient(createPatientRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:createPatient", ReplyAction="urn:createPatientResponse")]
        System.Threading.Tasks.Task<createPatientResponse> createPatientAsync(createPatientRequest request);
        
        // CODEGEN: Parameter 'return' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="urn:addDocumentsToFolder", ReplyAction="urn:addDocumentsToFolderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        addDocumentsToFolderResponse addDocumentsToFolder(addDocumentsToFolderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:addDocumentsToFolder", ReplyAction="urn:addDocumentsToFolderResponse")]
        System.Threading.Tasks.Task<addDocumentsToFolderResponse> addDocumentsToFolderAsync(addDocumentsToFolderRequest request);
        
        // CODEGEN: Parameter 'return' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="urn:convertDocument", ReplyAction="urn:convertDocumentResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        convertDocumentResponse convertDocument(convertDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:convertDocument", ReplyAction="urn:convertDocumentResponse")]
        System.Threading.Tasks.Task<convertDocumentResponse> convertDocumentAsync(convertDocumentRequest request);
        
        // CODEGEN: Parameter 'return' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="urn:resolveDocumentUniqueID", ReplyAction="urn:resolveDocumentUniqueIDResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        resolveDocumentUniqueIDResponse resolveDocumentUniqueID(resolveDocumentUniqueIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:resolveDocumentUniqueID", ReplyAction="urn:resolveDocumentUniqueIDResponse")]
        System.Threading.Tasks.Task<resolveDocumentUniqueIDResponse> resolveDocumentUniqueIDAsync(resolveDocumentUniqueIDRequest request);
        
        // CODEGEN: Parameter 'return' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="urn:deprecateDocument", ReplyAction="urn:deprecateDocumentResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        deprecateDocumentResponse deprecateDocument(deprecateDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:deprecateDocument", ReplyAction="urn:deprecateDocumentResponse")]
        System.Threading.Tasks.Task<deprecateDocumentResponse> deprecateDocumentAsync(deprecateDocumentRequest request);
        
        // CODEGEN: Parameter 'return' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="urn:submitDocumentsDocumentReceiver", ReplyAction="urn:submitDocumentsDocumentReceiverResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        submitDocumentsDocumentReceiverResponse submitDocumentsDocumentReceiver(submitDocumentsDocumentReceiverRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:submitDocumentsDocumentReceiver", ReplyAction="urn:submitDocumentsDocumentReceiverResponse")]
        System.Threading.Tasks.Task<submitDocumentsDocumentReceiverResponse> submitDocumentsDocumentReceiverAsync(submitDocumentsDocumentReceiverRequest request);
        
        // CODEGEN: Parameter 'return' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="urn:createFolder", ReplyAction="urn:createFolderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        createFolderResponse createFolder(createFolderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:createFolder", ReplyAction="urn:createFolderResponse")]
        System.Threading.Tasks.Task<createFolderResponse> createFolderAsync(createFolderRequest request);
        
        // CODEGEN: Parameter 'return' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="urn:submitDocuments", ReplyAction="urn:submitDocumentsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.FilterParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.BaseValueSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.Response))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Telbezo.Obnotro.Elverio.Service.AdaptorResponse))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        submitDocumentsResponse submitDocuments(submitDocumentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:submitDocuments", ReplyAction="urn:submitDocumentsResponse")]
        System.Threading.Tasks.Task<submitDocumentsResponse> submitDocumentsAsync(submitDocumentsRequest request);
    }
}
#pragma warning restore 1591
