/*
 * Registers the generic cached PDQ person lookup under the IZpiPdqPersonProvider interface,
 * passing the factory and cache to the base constructor.
 */
using Microsoft.Extensions.Caching.Memory;

namespace Telbezo.Obnotro.Engine.Ihe
{
    public class CachedZpiPdqPersonProvider<T> : CachedPdqPersonProvider<T>, IZpiPdqPersonProvider
        where T : IPdqPersonProvider
    {
        public CachedZpiPdqPersonProvider(Func<T> providerFactory, IMemoryCache cache)
            : base(providerFactory, cache)
        {
        }
    }
}
