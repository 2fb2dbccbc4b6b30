namespace Telbezo.Obnotro.Engine.Svc;

/// <summary>
/// The obnotro proxy offers only the ZPI PDQ endpoint, so the local lookup asks the same one
/// (Gins.Pdq).
/// </summary>
class LocalPdqPersonProvider : PdqPersonProvider, ILocalPdqPersonProvider
{
    public LocalPdqPersonProvider(Settings settings, IHcpAssertionProvider hcpAssertionProvider,
        IHttpClientFactory httpClientFactory)
        : base(settings.Gins.Pdq, hcpAssertionProvider, httpClientFactory)
    {
    }
}
