/*
 * Binds the shared PDQ person lookup to the PdqZpi endpoint; apart from this URL it behaves as the
 * local variant.
 */
using System.Net.Http;
using Microsoft.Extensions.Logging;
using Telbezo.Obnotro.Services;

namespace Telbezo.Obnotro.Engine.A1
{
    public class ZpiPdqPersonProvider : PdqPersonProvider, IZpiPdqPersonProvider
    {
        public ZpiPdqPersonProvider(Settings settings, IHcpAssertionProvider hcpAssertionProvider, IHttpClientFactory httpClientFactory, ILogger<PdqPersonProvider> logger)
            : base(settings.AsA1Settings.PdqZpi, hcpAssertionProvider, httpClientFactory, logger)
        {
        }
    }
}
