namespace Telbezo.Obnotro.Elverio.Service
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public class StudyRequest {
        
        private string instanceUIDField;
        
        private SeriesRequest[] seriesRequestField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string instanceUID {
            get {
                return this.instanceUIDField;
            }
            set {
                this.instanceUIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("seriesRequest", IsNullable=true, Order=1)]
        public SeriesRequest[] seriesRequest {
            get {
                return this.seriesRequestField;
            }
            set {
                this.seriesRequestField = value;
            }
        }
        
        public bool ShouldSerializeinstanceUID() {
            return ((this.instanceUIDField is object));
        }
        
        public bool ShouldSerializeseriesRequest() {
            return ((this.seriesRequestField is object));
        }
    }
}
