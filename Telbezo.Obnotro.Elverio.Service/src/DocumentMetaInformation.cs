namespace Telbezo.Obnotro.Elverio.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public partial class DocumentMetaInformation : DocumentMetadata {
        
        private string parentDocumentField;
        
        private string parentDocumentAssociationField;
        
        private string[] parentFoldersField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string parentDocument {
            get { return this.parentDocumentField; }
            set { this.parentDocumentField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string parentDocumentAssociation {
            get { return this.parentDocumentAssociationField; }
            set { this.parentDocumentAssociationField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("parentFolders", IsNullable=true, Order=2)]
        public string[] parentFolders {
            get { return this.parentFoldersField; }
            set { this.parentFoldersField = value; }
        }
        
        public bool ShouldSerializeparentDocument() {
            return (this.parentDocumentField != null);
        }
        
        public bool ShouldSerializeparentDocumentAssociation() {
            return (this.parentDocumentAssociationField != null);
        }
        
        public bool ShouldSerializeparentFolders() {
            return (this.parentFoldersField != null);
        }
    }
}
