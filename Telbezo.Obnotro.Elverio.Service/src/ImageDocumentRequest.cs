namespace Telbezo.Obnotro.Elverio.Service
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public class ImageDocumentRequest {
        
        private string documentUniqueIDField;
        
        private string homeCommunityIDField;
        
        private string repositoryUniqueIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string documentUniqueID {
            get {
                return this.documentUniqueIDField;
            }
            set {
                this.documentUniqueIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string homeCommunityID {
            get {
                return this.homeCommunityIDField;
            }
            set {
                this.homeCommunityIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string repositoryUniqueID {
            get {
                return this.repositoryUniqueIDField;
            }
            set {
                this.repositoryUniqueIDField = value;
            }
        }
        
        public bool ShouldSerializedocumentUniqueID() {
            return ((this.documentUniqueIDField is object));
        }
        
        public bool ShouldSerializehomeCommunityID() {
            return ((this.homeCommunityIDField is object));
        }
        
        public bool ShouldSerializerepositoryUniqueID() {
            return ((this.repositoryUniqueIDField is object));
        }
    }
}
