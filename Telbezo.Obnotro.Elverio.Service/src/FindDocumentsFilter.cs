namespace Telbezo.Obnotro.Elverio.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public partial class FindDocumentsFilter : FilterParameter {
        
        private GenCode[] classCodesField;
        
        private Institution[] institutionsField;
        
        [System.Xml.Serialization.XmlElementAttribute("classCodes", IsNullable=true, Order=0)]
        public GenCode[] classCodes {
            get { return this.classCodesField; }
            set { this.classCodesField = value; }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("institutions", IsNullable=true, Order=1)]
        public Institution[] institutions {
            get { return this.institutionsField; }
            set { this.institutionsField = value; }
        }
        
        public bool ShouldSerializeclassCodes() {
            return (this.classCodesField != null);
        }
        
        public bool ShouldSerializeinstitutions() {
            return (this.institutionsField != null);
        }
    }
}
