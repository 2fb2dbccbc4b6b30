/*
 * Stores document bytes for one minute and nurse transfer notes for twelve hours in an
 * IMemoryCache, keyed by document id and by patient number respectively.
 */
using Microsoft.Extensions.Caching.Memory;
using OneOf;
using Telbezo.Obnotro.Cda.Model;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.S0.Services;

public static class IMemoryCacheExtensions
{

    internal static string GetDocumentKey(string id)
    {
        // The "d" prefix keeps document keys apart from transfer note keys, which are the bare
        // number: id "42" gives "d42", while seniorId 42 gives "42".
        return "d" + id;
    }

    public static OneOf<byte[], ErrorResponse> GetDocument(this IMemoryCache cache, string id, bool remove = true)
    {
        var key = GetDocumentKey(id);
        if (cache.TryGetValue(key, out byte[]? document))
        {
            if (document != null)
            {
                // By default a document can be read only once; pass remove as false to keep it
                // until it expires.
                if (remove)
                    cache.Remove(key);

                return document;
            }
        }

        return new ErrorResponse { Text = "Document Not found"};
    }

    public static void SetDocument(this IMemoryCache cache, string id, byte[] document)
    {
        var key = GetDocumentKey(id);
        cache.Set(key, document, TimeSpan.FromMinutes(1));
    }


    //---Nurse Transfer Note
    public static void SetTransferNote(this IMemoryCache cache, int seniorId, NurseTransferNote note)
    {
        cache.Set(seniorId.ToString(), note, TimeSpan.FromHours(12));
    }

    public static bool TryGetTransferNote(this IMemoryCache cache, int seniorId,
        out NurseTransferNote? note)
    {
        note = cache.Get<NurseTransferNote>(seniorId.ToString());
        return note != null;
    }


}
