/*
 * Binds the shared PDQ person lookup to the Pdq endpoint of the A1 settings; all lookup logic
 * lives in PdqPersonProvider.
 */
using System.Net.Http;
using Microsoft.Extensions.Logging;
using Telbezo.Obnotro.Services;

namespace Telbezo.Obnotro.Engine.A1
{
    public class LocalPdqPersonProvider : PdqPersonProvider, ILocalPdqPersonProvider
    {
        public LocalPdqPersonProvider(Settings settings, IHcpAssertionProvider hcpAssertionProvider, IHttpClientFactory httpClientFactory, ILogger<PdqPersonProvider> logger)
            :base(settings.AsA1Settings.Pdq, hcpAssertionProvider, httpClientFactory, logger)
        {
        }
    }
}
