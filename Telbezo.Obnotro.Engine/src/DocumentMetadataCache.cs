/*
 * Caches document metadata in memory for five minutes, keyed by document unique id, so later
 * lookups by id can reuse metadata stored earlier.
 */
using Obnotro.Ihe.Iti18.Model;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using Telbezo.Obnotro.Engine.Ihe;

namespace Telbezo.Obnotro.Engine
{
	public class DocumentMetadataCache
	{
		private readonly IMemoryCache _cache;
		private readonly ILogger _logger;

		public DocumentMetadataCache(IMemoryCache memoryCache, ILogger<DocumentMetadataCache> logger)
		{
			_cache = memoryCache;
			_logger = logger;
		}

		public DocumentMetadata GetMetadata(string documentId)
		{
			var key = CacheKeys.GetDocumentMetadataKey(documentId);
			if (_cache.TryGetValue(key, out var item))
			{
				// An entry under the key that is not DocumentMetadata is treated the same as a
				// miss.
				if (item is DocumentMetadata documentMetadata)
				{
					_logger.LogDebug("got documentMetadata from cache: {documentId}", documentId);
					return documentMetadata;
				}
			}

			_logger.LogWarning("documentMetadata is not cached: {documentId}", documentId);

			// Callers must handle null for both a missing and an expired entry.
			return null;
		}

		public void Set(DocumentMetadata documentMetadata)
		{
			_logger?.LogDebug("adding DocumentMetadata to cache {id}", documentMetadata.DocumentUniqueId);

			var key = CacheKeys.GetDocumentMetadataKey(documentMetadata.DocumentUniqueId);
			// Setting an existing id replaces the entry and restarts its five-minute lifetime.
			_cache.Set(key, documentMetadata, TimeSpan.FromMinutes(5));
		}

		public void Set(DocumentMetadata[] infos)
		{
			foreach (var item in infos)
			{
				// When the array repeats an id, the last item wins.
				Set(item);
			}
		}
	}
}
