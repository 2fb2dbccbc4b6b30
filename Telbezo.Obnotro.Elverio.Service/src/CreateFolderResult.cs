namespace Telbezo.Obnotro.Elverio.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public partial class CreateFolderResult : AdaptorResponse {
        
        private Folder folderField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public Folder folder {
            get { return this.folderField; }
            set { this.folderField = value; }
        }
        
        public bool ShouldSerializefolder() {
            return (this.folderField != null);
        }
    }
}
