/*
 * Obtains the EImpf context assertion. It takes the HCP assertion from IHcpAssertionProvider and
 * exchanges it at the Ets endpoint, passing 103, over the "ihe" client. An error or an empty
 * result at either step ends the call with an ErrorResponse, so a successful result always carries
 * a non-empty assertion.
 */
using Obnotro.Ihe;
using Obnotro.Ihe.A1;
using Obnotro.Ihe.Ets;
using Microsoft.Extensions.Logging;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Engine.A1;

internal class EImpfAssertionProvider : IEImpfAssertionProvider
{
    private IHcpAssertionProvider hcpAssertionProvider;
    private IHttpClientFactory httpClientFactory;
    private readonly ILogger<HcpAssertionProvider> logger;
    private readonly global::Obnotro.Ihe.A1.Settings _settings;

    public EImpfAssertionProvider(Settings settings, IHcpAssertionProvider hcpAssertionProvider,
        IHttpClientFactory httpClientFactory, ILogger<HcpAssertionProvider> logger)
    {
        this.hcpAssertionProvider = hcpAssertionProvider;
        this.httpClientFactory = httpClientFactory;
        this.logger = logger;
        _settings = settings.AsA1Settings;
    }

    public async Task<ValueOrError<string>> Get(SessionInfo session)
    {
        logger.LogDebug("EImpfAssertionProvider.Get");
        ValueOrError<string> samlResponse = await hcpAssertionProvider.Get(session);
        if (samlResponse.IsError)
        {
            logger.LogWarning("EImpfAssertionProvider {error}", samlResponse.Error);
            return samlResponse.Error;
        }

        // An empty value that comes without an error is turned into an error, so the exchange
        // below is never called with an empty assertion.
        if (string.IsNullOrEmpty(samlResponse.Value))
        {
            logger.LogWarning("hcpAssertionProvider returned empty assertion");
            return new ErrorResponse("hcpAssertionProvider returned empty assertion");
        }

        using var client = httpClientFactory.CreateClient("ihe");
        
        ValueOrError<string> eImpfResponse = await client.GetContextAssertion(
            _settings.Ets,
            samlResponse.Value,
            103);

        if (eImpfResponse.IsError)
        {
            logger.LogWarning("GetEImpfAssertion: {error}", eImpfResponse.Error);
            return eImpfResponse.Error;
        }

        if (string.IsNullOrEmpty(eImpfResponse.Value))
        {
            logger.LogWarning("GetEImpfAssertion returned empty assertion");
            return new ErrorResponse("GetEImpfAssertion returned empty assertion");
        }

        // Only the length is logged, not the assertion text.
        logger.LogDebug("GetEImpfAssertion.Get {length}", eImpfResponse.Value.Length);
        return eImpfResponse.Value;
    }
}
