using NHapi.Base.Parser;
using Telbezo.Obnotro.Hl7;

namespace Telbezo.Obnotro.Tests;

public class Hl7Tests
{
    [Fact]
    public void PositiveAcknowledgementIsASuccess()
    {
        var ack = new PipeParser().ParseEx("MSH|^~\\&|Elverio|1.2.3|Program|1.2.4|20261213101500||ACK^A01|A1|P|2.5\rMSA|AA|M1");

        var (success, _) = ack.AnalyseACK();

        Assert.True(success);
    }

    [Fact]
    public void ErrorAcknowledgementCarriesItsText()
    {
        var ack = new PipeParser().ParseEx("MSH|^~\\&|Elverio|1.2.3|Program|1.2.4|20261213101500||ACK^A01|A2|P|2.5\nMSA|AE|M1|Patient unbekannt\nERR|||204");

        var (success, message) = ack.AnalyseACK();

        Assert.False(success);
        Assert.Contains("Patient unbekannt", message);
    }
}
