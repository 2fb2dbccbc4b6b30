/*
 * Obtains the HCP assertion. It takes the identity assertion from IIdentityAssertionProvider and
 * exchanges it at the Ets endpoint for the configured role, using the "ihe" client. It sits in the
 * middle of the assertion chain: the EImpf and PDQ providers consume its result through
 * IHcpAssertionProvider. An error or empty result at either step is returned as an error instead
 * of a value.
 */
using Obnotro.Ihe;
using Obnotro.Ihe.A1;
using Obnotro.Ihe.Ets;
using Microsoft.Extensions.Logging;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Engine.A1;

internal class HcpAssertionProvider : IHcpAssertionProvider
{
    private IIdentityAssertionProvider identityAssertionProvider;
    private IHttpClientFactory httpClientFactory;
    private readonly ILogger<HcpAssertionProvider> logger;
    private readonly global::Obnotro.Ihe.A1.Settings _settings;

    public HcpAssertionProvider(Settings settings, IIdentityAssertionProvider identityAssertionProvider,
        IHttpClientFactory httpClientFactory, ILogger<HcpAssertionProvider> logger)
    {
        this.identityAssertionProvider = identityAssertionProvider;
        this.httpClientFactory = httpClientFactory;
        this.logger = logger;
        // Converted once here; ObnotroRolle reaches the converted settings through AsA1Settings.
        _settings = settings.AsA1Settings;
    }

    public async Task<ValueOrError<string>> Get(SessionInfo session)
    {
        logger.LogDebug("HcpAssertionProvider.Get");
        ValueOrError<string> samlResponse = await identityAssertionProvider.Get(session);
        if (samlResponse.IsError)
        {
            logger.LogWarning("HcpAssertionProvider {error}", samlResponse.Error);
            return samlResponse.Error;
        }

        if (string.IsNullOrEmpty(samlResponse.Value))
        {
            logger.LogWarning("identityAssertionProvider returned empty assertion");
            return new ErrorResponse("identityAssertionProvider returned empty assertion");
        }

        using var client = httpClientFactory.CreateClient("ihe");

        // The role sent comes from configuration, not from the session, so every user gets an
        // assertion for the same role.
        ValueOrError<string> hcpResponse = await client.GetHCPAssertion(
            _settings.Ets,
            samlResponse.Value,
            _settings.ObnotroRolle);

        if (hcpResponse.IsError)
        {
            logger.LogWarning("GetHCPAssertion: {error}", hcpResponse.Error);
            return hcpResponse.Error;
        }

        if (string.IsNullOrEmpty(hcpResponse.Value))
        {
            logger.LogWarning("GetHCPAssertion returned empty assertion");
            return new ErrorResponse("GetHCPAssertion returned empty assertion");
        }

        logger.LogDebug("HcpAssertionProvider.Get {length}", hcpResponse.Value.Length);
        return hcpResponse.Value;
    }
}
