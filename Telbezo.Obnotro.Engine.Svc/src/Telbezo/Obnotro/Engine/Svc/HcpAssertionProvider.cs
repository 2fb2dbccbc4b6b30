/*
 * Gets an HCP assertion in two steps: it first gets the identity assertion for the session, then
 * exchanges it at the Ets endpoint with the configured Gins role over the "ihe" client. An
 * identity error is returned unchanged and stops the call before any HTTP client is created.
 */
using Obnotro.Ihe;
using Obnotro.Ihe.Ets;
using Obnotro.Ihe.Svc.Gino;

namespace Telbezo.Obnotro.Engine.Svc;

class HcpAssertionProvider : IHcpAssertionProvider
{
    private Settings _settings;
    private IIdentityAssertionProvider _identityAssertionProvider;
    private IHttpClientFactory _httpClientFactory;


    public HcpAssertionProvider(Settings settings, IIdentityAssertionProvider identityAssertionProvider,
        IHttpClientFactory httpClientFactory)
    {
        _settings = settings;
        _identityAssertionProvider = identityAssertionProvider;
        _httpClientFactory = httpClientFactory;
    }

    public async Task<ValueOrError<string>> Get(Telbezo.Obnotro.Model.SessionInfo session)
    {
        var identityOrError = await _identityAssertionProvider.Get(session);
        if (identityOrError.IsError) return identityOrError.Error!;

        using var client = _httpClientFactory.CreateClient("ihe");
        return await client.GetHCPAssertion(_settings.Gins.Ets, identityOrError.Value!, _settings.Gins.ObnotroRolle);
    }
}
