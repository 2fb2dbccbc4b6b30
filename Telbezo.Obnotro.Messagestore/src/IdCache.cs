using System.Collections.Concurrent;

namespace Telbezo.Obnotro.Messagestore;

/// <summary>
/// Ids of patients, users, types, applications and facilities by key, shared by all IdProviders.
/// </summary>
public class IdCache
{
    private readonly ConcurrentDictionary<string, int> ids = new();

    public bool TryGet(string key, out int value) => ids.TryGetValue(key, out value);

    public void Set(string key, int value) => ids[key] = value;
}
