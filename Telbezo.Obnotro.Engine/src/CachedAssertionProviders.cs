/*
 * Binds the shared caching logic to the Hcp and EImpf assertion interfaces without adding
 * behaviour. Because the cache key includes the concrete type, each class keeps its own cached
 * assertions even when both wrap the same session.
 */
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using System;

namespace Telbezo.Obnotro.Engine
{

	public class CachedHcpAssertionProvider<T> : CachedAssertionProvider<T>, IHcpAssertionProvider
		where T : IAssertionProvider
	{
		public CachedHcpAssertionProvider(Func<T> assertionProviderFactory, IMemoryCache cache, ILogger<CachedHcpAssertionProvider<T>> logger) 
			: base(assertionProviderFactory, cache, logger)
		{
		}
	}

	public class CachedEImpfAssertionProvider<T> : CachedAssertionProvider<T>, IEImpfAssertionProvider
		where T : IAssertionProvider
	{
		public CachedEImpfAssertionProvider(Func<T> assertionProviderFactory, IMemoryCache cache, ILogger<CachedHcpAssertionProvider<T>> logger)
			: base(assertionProviderFactory, cache, logger)
		{
		}
	}
}
