/*
 * Builds a cache key from the user id and facility OID, joined by a colon.
 */
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Engine;

internal static class SessionInfoExtensions
{
    public static string GetSessionKey(this SessionInfo sessionInfo)
    {
        return $"{sessionInfo.User.Id}:{sessionInfo.SendingFacility.Oid}";
    }
}
