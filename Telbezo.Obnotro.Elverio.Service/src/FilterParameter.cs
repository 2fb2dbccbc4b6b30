namespace Telbezo.Obnotro.Elverio.Service
{
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MultiPatientQueryParameter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FindDocumentsFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FindFoldersFilter))]
    public abstract class FilterParameter {
        
        private string[] availabilityStatusField;
        
        private bool searchExternalDomainsField;

        private bool searchExternalDomainsFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("availabilityStatus", IsNullable=true, Order=0)]
        public string[] availabilityStatus {
            get {
                return this.availabilityStatusField;
            }
            set {
                this.availabilityStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool searchExternalDomains {
            get {
                return this.searchExternalDomainsField;
            }
            set {
                this.searchExternalDomainsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool searchExternalDomainsSpecified {
            get {
                return this.searchExternalDomainsFieldSpecified;
            }
            set {
                this.searchExternalDomainsFieldSpecified = value;
            }
        }
        
        public bool ShouldSerializeavailabilityStatus() {
            return ((this.availabilityStatusField is object));
        }
    }
}
