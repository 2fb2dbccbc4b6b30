namespace Telbezo.Obnotro.Elverio.Service
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://interfaces.sense.at/xsd")]
    public class PatientAddress {
        
        private string cityField;
        
        private string countryField;
        
        private string postalCodeField;
        
        private string stateField;
        
        private string streetField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string city {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string postalCode {
            get {
                return this.postalCodeField;
            }
            set {
                this.postalCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string street {
            get {
                return this.streetField;
            }
            set {
                this.streetField = value;
            }
        }
        
        public bool ShouldSerializecity() {
            return ((this.cityField is object));
        }
        
        public bool ShouldSerializecountry() {
            return ((this.countryField is object));
        }
        
        public bool ShouldSerializepostalCode() {
            return ((this.postalCodeField is object));
        }
        
        public bool ShouldSerializestate() {
            return ((this.stateField is object));
        }
        
        public bool ShouldSerializestreet() {
            return ((this.streetField is object));
        }
    }
}
