using Obnotro.Ihe;
using Obnotro.Ihe.Ets;

namespace Telbezo.Obnotro.Engine.Svc;

class EImpfAssertionProvider : IEImpfAssertionProvider
{
    private Settings _settings;
    private IHcpAssertionProvider _hcpAssertionProvider;
    private IHttpClientFactory _httpClientFactory;

    public EImpfAssertionProvider(Settings settings, IHcpAssertionProvider hcpAssertionProvider,
        IHttpClientFactory httpClientFactory)
    {
        _settings = settings;
        _hcpAssertionProvider = hcpAssertionProvider;
        _httpClientFactory = httpClientFactory;
    }

    /// <summary>
    /// Exchanges the practitioner assertion for the e-Impfpass context assertion (context 103); an
    /// HCP error is returned unchanged and the gateway is never called.
    /// </summary>
    public async Task<ValueOrError<string>> Get(Telbezo.Obnotro.Model.SessionInfo session)
    {
        var hcpOrError = await _hcpAssertionProvider.Get(session);
        if (hcpOrError.IsError) return hcpOrError.Error!;

        using var client = _httpClientFactory.CreateClient("ihe");
        return await client.GetContextAssertion(_settings.Gins.Ets, hcpOrError.Value!, 103);
    }
}
