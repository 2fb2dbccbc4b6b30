/*
 * Builds a SessionInfo from the claims of an authenticated identity: user, sending application,
 * sending facility and session id. Principals and plain identities are funnelled into the
 * ClaimsIdentity overload, and anything that is not claims-based yields null.
 */
using System.Linq;
using System.Security.Claims;
using System.Security.Principal;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Services
{
    public static class SessionInfoHelper
    {
        /// <summary>
        /// Overload resolution sends the ClaimsIdentity-typed variable to the ClaimsIdentity
        /// overload, so no recursion occurs. A null principal or a non-claims identity returns
        /// null.
        /// </summary>
        public static SessionInfo CreateSessionInfo(this ClaimsPrincipal principal)
        {
            if (principal?.Identity is not ClaimsIdentity identity) return null;

            return CreateSessionInfo(identity);
        }

        /// <summary>
        /// The pattern match also rejects null, so a missing identity returns null instead of
        /// throwing.
        /// </summary>
        public static SessionInfo CreateSessionInfo(this IIdentity identity)
        {
            if (identity is not ClaimsIdentity claimsIdentity) return null;

            return CreateSessionInfo(claimsIdentity);
        }

        public static SessionInfo CreateSessionInfo(this ClaimsIdentity identity)
        {
            if (identity == null) return null;

            // Each field takes the first claim whose type matches exactly under case-sensitive
            // comparison, and an absent claim gives an empty string rather than null. With several
            // "role" claims, only the first one is kept.
            return new SessionInfo()
            {
                User = new UserInfo()
                {
                    Id = identity.Claims.Where(x => x.Type == "pfleger_id").Select(x => x.Value).FirstOrDefault() ?? string.Empty,
                    FamilyName = identity.Claims.Where(x => x.Type == "family_name").Select(x => x.Value).FirstOrDefault() ?? string.Empty,
                    GivenName = identity.Claims.Where(x => x.Type == "given_name").Select(x => x.Value).FirstOrDefault() ?? string.Empty,
                    Role = identity.Claims.Where(x => x.Type == "role").Select(x => x.Value).FirstOrDefault() ?? string.Empty
                },
                SendingApplication = new Realm()
                {
                    Name = identity.Claims.Where(x => x.Type == "app").Select(x => x.Value).FirstOrDefault() ?? string.Empty,
                    Oid = identity.Claims.Where(x => x.Type == "app_oid").Select(x => x.Value).FirstOrDefault() ?? string.Empty
                },
                SendingFacility = new Realm()
                {
                    Name = identity.Claims.Where(x => x.Type == "org").Select(x => x.Value).FirstOrDefault() ?? string.Empty,
                    Oid = identity.Claims.Where(x => x.Type == "org_oid").Select(x => x.Value).FirstOrDefault() ?? string.Empty
                },
                SessionId = identity.Claims.Where(x => x.Type == "session_id").Select(x => x.Value).FirstOrDefault() ?? string.Empty
            };
        }
    }
}
