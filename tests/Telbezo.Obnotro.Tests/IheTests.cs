using Obnotro.Ihe;

namespace Telbezo.Obnotro.Tests;

public class IheTests
{
    [Fact]
    public void TemplateRefusesAMissingKey()
    {
        var engine = new TemplatingEngine("<a>{{ssn}}</a><b>{{name}}</b>");

        var error = Assert.Throws<Exception>(() => engine.Render([new("ssn", "1239120340")]));

        Assert.Equal("Dataentry for 'name' was not provided!", error.Message);
    }

    [Fact]
    public void SoapFaultGivesTheServicesErrorText()
    {
        var response = SoapResponseHelper.Read("""
            <s:Envelope xmlns:s="http://www.w3.org/2003/05/soap-envelope"><s:Body><s:Fault>
              <s:Code><s:Value>s:Receiver</s:Value></s:Code>
              <s:Reason><s:Text xml:lang="de">Keine aktive Kontaktbestätigung</s:Text></s:Reason>
            </s:Fault></s:Body></s:Envelope>
            """);

        Assert.True(response.IsError);
        Assert.Equal("Keine aktive Kontaktbestätigung", response.Error.Text);
    }
}
