/*
 * Checks parts of the IHE layer in isolation, without the app: template rendering, SOAP fault
 * reading, and the response analysis of two request templates. Each test feeds a hand-written
 * string or HttpResponseMessage and checks the error or value that comes back.
 */
using System.Text;
using Obnotro.Ihe;
using Obnotro.Ihe.Iti43;
using Obnotro.Ihe.Svc.Gins.Requests;

namespace Telbezo.Obnotro.Tests;

public class IheTests
{
    [Fact]
    public void TemplateRefusesAMissingKey()
    {
        // The template has placeholders for ssn and name, but only ssn gets a value, so Render
        // must throw and name the missing key.
        var engine = new TemplatingEngine("<a>{{ssn}}</a><b>{{name}}</b>");

        var error = Assert.Throws<Exception>(() => engine.Render([new("ssn", "1239120340")]));

        Assert.Equal("Dataentry for 'name' was not provided!", error.Message);
    }

    [Fact]
    public void SoapFaultGivesTheServicesErrorText()
    {
        // Read takes the SOAP 1.2 envelope text. A Fault body marks the response as an error, and
        // the Reason text becomes Error.Text.
        var response = SoapResponseHelper.Read("""
            <s:Envelope xmlns:s="http://www.w3.org/2003/05/soap-envelope"><s:Body><s:Fault>
              <s:Code><s:Value>s:Receiver</s:Value></s:Code>
              <s:Reason><s:Text xml:lang="de">Keine aktive Kontaktbestätigung</s:Text></s:Reason>
            </s:Fault></s:Body></s:Envelope>
            """);

        Assert.True(response.IsError);
        Assert.Equal("Keine aktive Kontaktbestätigung", response.Error.Text);
    }

    [Fact]
    public async Task RetrieveWithOnlyTheEnvelopeIsAnError()
    {
        var template = new RetrieveDocumentSetRequest("assertion", new());
        // The multipart body holds only the envelope part and no document part, so AnalyseResponse
        // must report an error that carries the fault's text.
        var content = new MultipartContent("related") { new StringContent("""
            <s:Envelope xmlns:s="http://www.w3.org/2003/05/soap-envelope"><s:Body><s:Fault>
              <s:Code><s:Value>s:Receiver</s:Value></s:Code>
              <s:Reason><s:Text xml:lang="de">Dokument 1.2.3 nicht gefunden</s:Text></s:Reason>
            </s:Fault></s:Body></s:Envelope>
            """, Encoding.UTF8, "application/xop+xml") };

        var result = await template.AnalyseResponse(new HttpResponseMessage { Content = content });

        Assert.True(result.IsError);
        Assert.Equal("Dokument 1.2.3 nicht gefunden", result.Error.Text);
    }

    [Fact]
    public async Task DialogTakesTheFirstIdOfTheActivityArea()
    {
        var template = new AuthenticateDialogTemplate("card", new("hersteller", 1));
        var response = new HttpResponseMessage { Content = new StringContent(
            "<return><dialogId>D1</dialogId><vertragspartner><ordination><ordinationId>O1</ordinationId>"
            + "<taetigkeitsBereich><id>T1</id><code>PFL</code></taetigkeitsBereich>"
            + "<taetigkeitsBereich><id>T2</id><code>ARZ</code></taetigkeitsBereich></ordination></vertragspartner></return>") };

        var result = await template.AnalyseResponse(response);

        // Of the two taetigkeitsBereich entries, the id of the first, T1, is taken and the second,
        // T2, is ignored.
        Assert.Equal(("D1", "O1", "T1"), (result.Value.DialogId, result.Value.OrdinationId, result.Value.TaetigkeitsBereichId));
    }
}
