/*
 * Exposes the shared assertion cache as an identity assertion provider, with entries kept apart
 * from other subclasses through the type-based cache key.
 */
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using System;

namespace Telbezo.Obnotro.Engine
{
	public class CachedIdentityAssertionProvider<T> : CachedAssertionProvider<T>, IIdentityAssertionProvider
		where T : IAssertionProvider
	{
		public CachedIdentityAssertionProvider(Func<T> assertionProviderFactory, IMemoryCache cache, ILogger<CachedHcpAssertionProvider<T>> logger)
			: base(assertionProviderFactory, cache, logger)
		{
		}
	}
}
