/*
 * Registers the generic cached PDQ person lookup under the ILocalPdqPersonProvider interface. It
 * adds no behaviour of its own and passes the factory and memory cache to the base constructor.
 */
using Microsoft.Extensions.Caching.Memory;
using Telbezo.Obnotro;
using Obnotro.Ihe.Pdq;
using Obnotro.Ihe;
using Obnotro.Ihe.Pdq.Model;

namespace Telbezo.Obnotro.Engine.Ihe
{
    public class CachedLocalPdqPersonProvider<T> : CachedPdqPersonProvider<T>, ILocalPdqPersonProvider
        where T : IPdqPersonProvider
    {
        public CachedLocalPdqPersonProvider(Func<T> providerFactory, IMemoryCache cache) 
            : base(providerFactory, cache)
        {
        }
    }
}
