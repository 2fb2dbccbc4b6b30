namespace Telbezo.Obnotro.Elverio.Service
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://convert.interfaces.sense.at/xsd")]
    public class ConvertToCDALevel1 : ConvertMethod {
    }
}
