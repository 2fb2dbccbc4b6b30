using Obnotro.Ihe;
using Obnotro.Ihe.Pdq;
using Obnotro.Ihe.Pdq.Model;

namespace Telbezo.Obnotro.Engine.Svc;

/// <summary>
/// Looks up one person by social security number with the practitioner assertion; subclasses only
/// choose the endpoint URL.
/// </summary>
abstract class PdqPersonProvider : IPdqPersonProvider
{
    private string _url;
    private IHcpAssertionProvider _hcpAssertionProvider;
    private IHttpClientFactory _httpClientFactory;

    protected PdqPersonProvider(string url, IHcpAssertionProvider hcpAssertionProvider,
        IHttpClientFactory httpClientFactory)
    {
        _url = url;
        _hcpAssertionProvider = hcpAssertionProvider;
        _httpClientFactory = httpClientFactory;
    }

    public async Task<ValueOrError<Person>> Get(Telbezo.Obnotro.Model.SessionInfo session, string ssn)
    {
        var hcpOrError = await _hcpAssertionProvider.Get(session);
        if (hcpOrError.IsError) return hcpOrError.Error!;

        using var client = _httpClientFactory.CreateClient("ihe");
        return await client.PRPA_IN201305UV02_SSN(_url, hcpOrError.Value!, ssn);
    }
}
