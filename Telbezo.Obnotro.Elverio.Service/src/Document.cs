namespace Telbezo.Obnotro.Elverio.Service
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RelatedDocument))]
    public class Document {
        
        private ConvertMethod[] convertMethodsField;
        
        private byte[] documentField;
        
        private DocumentMetadata documentMetadataField;
        
        private RelatedDocument[] relatedDocumentsField;
        
        private bool signDocumentField;

        private bool signDocumentFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("convertMethods", IsNullable=true, Order=0)]
        public ConvertMethod[] convertMethods {
            get {
                return this.convertMethodsField;
            }
            set {
                this.convertMethodsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=1)]
        public byte[] document {
            get {
                return this.documentField;
            }
            set {
                this.documentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public DocumentMetadata documentMetadata {
            get {
                return this.documentMetadataField;
            }
            set {
                this.documentMetadataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("relatedDocuments", IsNullable=true, Order=3)]
        public RelatedDocument[] relatedDocuments {
            get {
                return this.relatedDocumentsField;
            }
            set {
                this.relatedDocumentsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool signDocument {
            get {
                return this.signDocumentField;
            }
            set {
                this.signDocumentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool signDocumentSpecified {
            get {
                return this.signDocumentFieldSpecified;
            }
            set {
                this.signDocumentFieldSpecified = value;
            }
        }
        
        public bool ShouldSerializeconvertMethods() {
            return ((this.convertMethodsField is object));
        }
        
        public bool ShouldSerializedocument() {
            return ((this.documentField is object));
        }
        
        public bool ShouldSerializedocumentMetadata() {
            return ((this.documentMetadataField is object));
        }
        
        public bool ShouldSerializerelatedDocuments() {
            return ((this.relatedDocumentsField is object));
        }
    }
}
