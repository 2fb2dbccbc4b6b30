/*
 * Builds the request that sets the user and role on an open dialog; only an HTTP 200 reply counts
 * as success.
 */
using System.Net;
using System.Net.Http;
using System.Security;

namespace Obnotro.Ihe.Svc.Gins.Requests
{
    public class SetDialogAddressTemplate : HttpMessageBaseTemplate<bool>
    {
        public SetDialogAddressTemplate(string dialogId, string ordinationId, string taetigkeitsBereichId, AuthUser user, ObnotroRolle role)
            : base("text/xml")
        {
            // The role goes out as its numeric enum value, not its name, and only the two name
            // parts are XML-escaped here.
            _data = new Dictionary<string, object>
            {
                { nameof(dialogId), dialogId },
                { nameof(ordinationId), ordinationId },
                { nameof(taetigkeitsBereichId), taetigkeitsBereichId },
                { nameof(role), $"{(int)role}" },
                { "surname", SecurityElement.Escape(user.Surname) },
                { "givenname", SecurityElement.Escape(user.Givenname) }
            };
        }

        public override async Task<ValueOrError<bool>> AnalyseResponse(HttpResponseMessage response)
        {
            // Success yields true; any other status becomes an error holding the status and body,
            // so false is never returned.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                return true;
            }

            var content = await response.Content.ReadAsStringAsync();
            return new ErrorResponse($"{response.StatusCode}: {content}");
        }
    }
}
