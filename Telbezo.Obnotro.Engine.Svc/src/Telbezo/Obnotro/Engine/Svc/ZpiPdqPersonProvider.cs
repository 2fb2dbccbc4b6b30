namespace Telbezo.Obnotro.Engine.Svc;

/// <summary>
/// Queries the ZPI endpoint behind the obnotro proxy (Gins.Pdq).
/// </summary>
class ZpiPdqPersonProvider : PdqPersonProvider, IZpiPdqPersonProvider
{
    public ZpiPdqPersonProvider(Settings settings, IHcpAssertionProvider hcpAssertionProvider,
        IHttpClientFactory httpClientFactory)
        : base(settings.Gins.Pdq, hcpAssertionProvider, httpClientFactory)
    {
    }
}
