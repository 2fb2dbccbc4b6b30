namespace Telbezo.Obnotro.Elverio.Service
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public class SeriesRequest {
        
        private ImageDocumentRequest[] imageDocumentRequestField;
        
        private string seriesInstanceUIDField;
        
        [System.Xml.Serialization.XmlElementAttribute("imageDocumentRequest", IsNullable=true, Order=0)]
        public ImageDocumentRequest[] imageDocumentRequest {
            get {
                return this.imageDocumentRequestField;
            }
            set {
                this.imageDocumentRequestField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string seriesInstanceUID {
            get {
                return this.seriesInstanceUIDField;
            }
            set {
                this.seriesInstanceUIDField = value;
            }
        }
        
        public bool ShouldSerializeimageDocumentRequest() {
            return ((this.imageDocumentRequestField is object));
        }
        
        public bool ShouldSerializeseriesInstanceUID() {
            return ((this.seriesInstanceUIDField is object));
        }
    }
}
