/*
 * Serves a cached document as HTML to authenticated users. The request path without its leading
 * slash is the cache key passed to GetDocument with true. Unauthenticated requests get 401. An
 * empty key, or a result that is not the first OneOf case, gets 404, and the next delegate is
 * never called.
 */
using System.Text;

using Microsoft.Extensions.Caching.Memory;

using OneOf;

using Serilog;

using Telbezo.Obnotro.S0.Services;

namespace Telbezo.Obnotro.S0;

public class DocumentsMiddleware(RequestDelegate _)
{
    public async Task InvokeAsync(HttpContext httpContext, IMemoryCache cache, ILogger<DocumentsMiddleware> logger)
    {
        logger.LogDebug("Invoke DocumentsMiddleware");

        if (httpContext.User?.Identity?.IsAuthenticated != true)
        {
            httpContext.Response.StatusCode = 401;
            return;
        }
        var path = string.Empty;
        if (httpContext.Request.Path.HasValue && httpContext.Request.Path.Value.Length > 1)
        {
            // A path of only "/" leaves the key empty, which leads to 404.
            path = httpContext.Request.Path.Value[1..];
        }


        if (!string.IsNullOrEmpty(path))
        {
            var document = cache.GetDocument(path, true);
            if (document.IsT0)
            {
                httpContext.Response.ContentType = "text/html";
                // The cached bytes are decoded as UTF-8 text and written back out as UTF-8.
                await httpContext.Response.WriteAsync(Encoding.UTF8.GetString(document.AsT0), Encoding.UTF8);
                return;
            }
        }

        logger.LogDebug("DocumentsMiddleware");
        httpContext.Response.StatusCode = 404;
    }
}
