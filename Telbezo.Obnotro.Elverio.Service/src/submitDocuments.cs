namespace Telbezo.Obnotro.Elverio.Service {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="submitDocuments", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class submitDocumentsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("documents", IsNullable=true)]
        public Document[] documents;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubmissionInfo submissionInfo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SessionInfo sessionInfo;
        
        public submitDocumentsRequest() {
        }
        
        public submitDocumentsRequest(Document[] documents, SubmissionInfo submissionInfo, SessionInfo sessionInfo) {
            this.documents = documents;
            this.submissionInfo = submissionInfo;
            this.sessionInfo = sessionInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="submitDocumentsResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class submitDocumentsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SubmitDocumentsResult @return;
        
        public submitDocumentsResponse() {
        }
        
        public submitDocumentsResponse(SubmitDocumentsResult @return) {
            this.@return = @return;
        }
    }
}
