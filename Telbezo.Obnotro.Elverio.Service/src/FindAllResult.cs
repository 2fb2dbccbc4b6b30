namespace Telbezo.Obnotro.Elverio.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public partial class FindAllResult : AdaptorResponse {
        
        private DocumentMetaInformation[] documentsField;
        
        private FolderWithDocuments[] foldersField;
        
        [System.Xml.Serialization.XmlElementAttribute("documents", IsNullable=true, Order=0)]
        public DocumentMetaInformation[] documents {
            get { return this.documentsField; }
            set { this.documentsField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("folders", IsNullable=true, Order=1)]
        public FolderWithDocuments[] folders {
            get { return this.foldersField; }
            set { this.foldersField = value; }
        }
        
        public bool ShouldSerializedocuments() {
            return (this.documentsField != null);
        }
        
        public bool ShouldSerializefolders() {
            return (this.foldersField != null);
        }
    }
}
