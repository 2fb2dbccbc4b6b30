namespace Telbezo.Obnotro.Elverio.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public partial class AdminDocumentMetadata : DocumentMetadata {
        
        private AdminDocumentMetadata parentDocumentField;
        
        private RelatedDocumentMetadata[] relatedDocumentsField;
        
        private string relationshipField;
        
        private string updateCommentField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public AdminDocumentMetadata parentDocument {
            get { return this.parentDocumentField; }
            set { this.parentDocumentField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("relatedDocuments", IsNullable=true, Order=1)]
        public RelatedDocumentMetadata[] relatedDocuments {
            get { return this.relatedDocumentsField; }
            set { this.relatedDocumentsField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string relationship {
            get { return this.relationshipField; }
            set { this.relationshipField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string updateComment {
            get { return this.updateCommentField; }
            set { this.updateCommentField = value; }
        }
        
        public bool ShouldSerializeparentDocument() {
            return (this.parentDocumentField != null);
        }
        
        public bool ShouldSerializerelatedDocuments() {
            return (this.relatedDocumentsField != null);
        }
        
        public bool ShouldSerializerelationship() {
            return (this.relationshipField != null);
        }
        
        public bool ShouldSerializeupdateComment() {
            return (this.updateCommentField != null);
        }
    }
}
