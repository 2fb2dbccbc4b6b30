/*
 * Wraps another person provider with an in-memory cache keyed by ssn and the concrete subclass
 * type, with entries expiring four hours after being stored. Get checks the cache first. On a miss
 * it creates a fresh inner provider from the factory, calls it, and stores only successful
 * results, so errors pass through uncached.
 */
using Obnotro.Ihe;
using Obnotro.Ihe.Pdq.Model;
using Microsoft.Extensions.Caching.Memory;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Engine.Ihe
{
    public abstract class CachedPdqPersonProvider<T> : IPdqPersonProvider where T : IPdqPersonProvider
    {
        /// <summary>
        /// Called on every cache miss, so each miss uses a new inner provider instance.
        /// </summary>
        private readonly Func<T> _providerFactory;
        private readonly IMemoryCache _cache;
        /// <summary>
        /// Guards only the cache reads and writes; the inner lookup runs outside the lock.
        /// </summary>
        private readonly AsyncLock _lock;

        protected CachedPdqPersonProvider(Func<T> providerFactory, IMemoryCache cache)
        {
            _providerFactory = providerFactory;
            _cache = cache;

            _lock = new AsyncLock();
        }

        public async Task<ValueOrError<Person>> Get(SessionInfo session, string ssn)
        {
            var fromCache = await FromCache(ssn);

            if (fromCache != null)
            {
                return fromCache;
            }

            var result = await _providerFactory().Get(session, ssn);

            if (result.IsError)
            {
                return result.Error;
            }

            await ToCache(ssn, result.Value);

            return result;
        }


        private async Task ToCache(string ssn, Person person)
        {
            using (await _lock.LockAsync())
            {
                // GetType() yields the concrete subclass, so each derived provider keeps its own
                // entries even for the same ssn.
                string key = CacheKeys.GetPdqPersonKey(ssn, GetType());
                _cache.Set(key, person, TimeSpan.FromHours(4));
            }
        }

        private async Task<Person> FromCache(string ssn)
        {
            using (await _lock.LockAsync())
            {
                string key = CacheKeys.GetPdqPersonKey(ssn, GetType());

                if (_cache.TryGetValue(key, out Person person))
                {
                    return person;
                }
            }
            return null;
        }
    }

}
