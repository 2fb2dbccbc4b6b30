namespace Telbezo.Obnotro.Elverio.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public partial class RelatedDocumentMetadata : DocumentMetadata {
        
        private string associationAvailabilityStatusField;
        
        private string associationEntryUUIDField;
        
        private string relationshipField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string associationAvailabilityStatus {
            get { return this.associationAvailabilityStatusField; }
            set { this.associationAvailabilityStatusField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string associationEntryUUID {
            get { return this.associationEntryUUIDField; }
            set { this.associationEntryUUIDField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string relationship {
            get { return this.relationshipField; }
            set { this.relationshipField = value; }
        }
        
        public bool ShouldSerializeassociationAvailabilityStatus() {
            return (this.associationAvailabilityStatusField != null);
        }
        
        public bool ShouldSerializeassociationEntryUUID() {
            return (this.associationEntryUUIDField != null);
        }
        
        public bool ShouldSerializerelationship() {
            return (this.relationshipField != null);
        }
    }
}
