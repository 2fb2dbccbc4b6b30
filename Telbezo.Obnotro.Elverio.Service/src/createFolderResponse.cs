namespace Telbezo.Obnotro.Elverio.Service {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="createFolderResponse", WrapperNamespace="http://service.interfaces.sense.at", IsWrapped=true)]
    public class createFolderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.interfaces.sense.at", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CreateFolderResult @return;
        
        public createFolderResponse() {
        }
        
        public createFolderResponse(CreateFolderResult @return) {
            this.@return = @return;
        }
    }
}
