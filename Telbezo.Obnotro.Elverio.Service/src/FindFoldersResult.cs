namespace Telbezo.Obnotro.Elverio.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public partial class FindFoldersResult : AdaptorResponse {
        
        private Folder[] foldersField;
        
        [System.Xml.Serialization.XmlElementAttribute("folders", IsNullable=true, Order=0)]
        public Folder[] folders {
            get { return this.foldersField; }
            set { this.foldersField = value; }
        }
        
        public bool ShouldSerializefolders() {
            return (this.foldersField != null);
        }
    }
}
