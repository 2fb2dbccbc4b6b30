/*
 * Holds a hosting URL and virtual path, both starting as empty strings.
 */
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.DataProviders
{
    public class HostingConfig
    {
        public string Url { get; set; } = string.Empty;
        public string VirtualPath { get; set; } = string.Empty;
    }
}
