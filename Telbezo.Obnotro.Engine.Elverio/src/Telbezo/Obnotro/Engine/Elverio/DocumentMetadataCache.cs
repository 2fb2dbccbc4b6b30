/*
 * Holds document metadata in the shared IMemoryCache for five minutes, keyed by document ID with a
 * fixed prefix. The two Set overloads store single items or whole arrays, converting each array
 * element, and GetMetadata reads them back by ID. It returns null when the entry is absent,
 * expired or of another type.
 */
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using Telbezo.Obnotro.Elverio.Service;

namespace Telbezo.Obnotro.Engine.Elverio;

internal static class CacheKeys
{
    /// <summary>
    /// The prefix separates these keys from other entries in the shared cache. For example, the ID
    /// "42" becomes the key "ithm42".
    /// </summary>
    internal static string GetElverioMetadataKey(string id) => "ithm" + id;
}
    
public class DocumentMetadataCache
{
    private readonly IMemoryCache _cache;
    private readonly ILogger? _logger;

    public DocumentMetadataCache(IMemoryCache memoryCache, ILogger<DocumentMetadataCache> logger)
    {
        _cache = memoryCache;
        _logger = logger;
    }

    public DocumentMetadata? GetMetadata(string documentId)
    {
        if (_cache.TryGetValue(CacheKeys.GetElverioMetadataKey(documentId), out var entry))
        {
            // A value of another type stored under the same key is treated as not cached.
            if (entry is DocumentMetadata result)
            {
                _logger?.LogDebug("got documentMetadata from cache: {documentId}", documentId);
                return result;
            }
        }
            
        _logger?.LogWarning("documentMetadata is not cached: {documentId}", documentId);
        return null;
    }

    public void Set(DocumentMetadata documentMetadata)
    {
        _logger?.LogDebug("adding DocumentMetadata to cache {uniqueID}", documentMetadata.uniqueID);
        // Setting the same uniqueID again replaces the entry and restarts its five-minute
        // expiration.
        _cache.Set(CacheKeys.GetElverioMetadataKey(documentMetadata.uniqueID), documentMetadata,
            TimeSpan.FromMinutes(5));
    }

    public void Set(DocumentMetaInformation[] infos)
    {
        foreach (var info in infos)
            Set((DocumentMetadata)info);
    }
}
