/*
 * Builds memory-cache key strings; a separate prefix per kind of entry, plus the provider type
 * name where given, keeps entries of different kinds and providers apart.
 */
namespace Telbezo.Obnotro.Engine.Ihe
{
    internal static class CacheKeys
    {
        internal static string GetAssertionKey(string id, Type type)
        {
            return "a" + type.Name + id;
        }

        internal static string GetPdqPersonKey(string ssn, Type type)
        {
            return "p" + type.Name + ssn;
        }

        internal static string GetDocumentMetadataKey(string id)
        {
            return "dm" + id;
        }
    }

}
