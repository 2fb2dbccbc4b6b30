/*
 * Signs a user in from a token in the query string and redirects by use case. The token goes to
 * ITokenHandler, and a non-empty claim set becomes a principal. A login event carrying the session
 * and user id is raised, the principal is signed in, and the use_case claim picks the target page.
 * No token, no claims, or an unknown use case signs out and redirects to loginerror.
 */
using System.Security.Claims;

using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.Logging;

using Serilog;

using Telbezo.Obnotro.S0.Services;
using Telbezo.Obnotro.Token;

namespace Telbezo.Obnotro.S0;

public class LoginMiddleware(RequestDelegate _)
{
    public async Task InvokeAsync(HttpContext httpContext, ITokenHandler tokenHandler, AccountEventService accountEventService, ILogger<LoginMiddleware> logger)
    {
        logger.LogDebug("Invoke LoginMiddleware");
        var token = httpContext.Request.Query["token"].FirstOrDefault();
        var base_path = $"{httpContext.Request.Scheme}://{httpContext.Request.Host}{httpContext.Request.PathBase.ToString().Replace("/login", "", StringComparison.OrdinalIgnoreCase)}";

        if (!string.IsNullOrEmpty(token))
        {
            var claims = await tokenHandler.Get(token);
            if (claims != null && claims.Any())
            {
                var identity = new ClaimsIdentity(claims, "auth");
                var principal = new ClaimsPrincipal(identity);
                // A missing or non-numeric pfleger_id gives UserId 0, and a missing session_id
                // gives an empty string.
                await accountEventService.raiseEventAsync(new LoginEventArgs
                {
                    SessionId = principal.Claims.Where(x => x.Type == "session_id").FirstOrDefault()?.Value ?? string.Empty,
                    UserId = int.TryParse(principal.Claims.Where(x => x.Type == "pfleger_id").FirstOrDefault()?.Value ?? string.Empty, out int u) ? u : 0,
                });
                await httpContext.SignInAsync(principal);
                var useCase = int.TryParse(principal.Claims.Where(x => x.Type == "use_case").FirstOrDefault()?.Value ?? string.Empty, out int t) ? t : 0;
                switch ((TdUseCases)useCase)
                {
                    case TdUseCases.Kbs:
                        httpContext.Response.Redirect(base_path + "/kbs");
                        return;
                    case TdUseCases.Find:
                        httpContext.Response.Redirect(base_path + "/findpatient");
                        return;
                    case TdUseCases.Documents:
                        httpContext.Response.Redirect(base_path + "/documentsview");
                        return;
                    case TdUseCases.NurseTransferNotePreview:
                        // Forwards the other query parameters to the preview page, keeping only
                        // the first value of each key and dropping the token from the redirect
                        // URL.
                        var querystring = httpContext.Request.Query.Select(x => new KeyValuePair<string, string?>(x.Key, x.Value.FirstOrDefault())).ToDictionary(x => x.Key, x => x.Value);
                        querystring.Remove("token");
                        var url = Microsoft.AspNetCore.WebUtilities.QueryHelpers.AddQueryString(base_path + "/nursetransfernote", querystring);
                        httpContext.Response.Redirect(url);
                        return;
                }
            }
        }
        logger.LogDebug("LoginMiddleware with loginerror");
        // Reached on any failure. It is also reached when a signed-in principal's use case matches
        // no case, which signs that user out again.
        await httpContext.SignOutAsync();

        httpContext.Response.Redirect(base_path + "/loginerror");
    }
}
