/*
 * Serves a cached document as a PDF to authenticated users. It follows the same flow as the HTML
 * document handler, but asks GetDocument with false and writes the raw bytes as application/pdf.
 * Unauthenticated requests get 401. An empty key or a missing document gets 404.
 */
using Microsoft.Extensions.Caching.Memory;

using OneOf;

using Telbezo.Obnotro.S0.Services;

namespace Telbezo.Obnotro.S0;

public class DocumentsPdfMiddleware(RequestDelegate _)
{
    public async Task InvokeAsync(HttpContext httpContext, IMemoryCache cache, ILogger<DocumentsPdfMiddleware> logger)
    {
        logger.LogDebug("Invoke DocumentsPdfMiddleware");

        if (httpContext.User?.Identity?.IsAuthenticated != true)
        {
            httpContext.Response.StatusCode = 401;
            return;
        }
        var path = string.Empty;
        if (httpContext.Request.Path.HasValue && httpContext.Request.Path.Value.Length > 1)
        {
            path = httpContext.Request.Path.Value[1..];
        }


        if (!string.IsNullOrEmpty(path))
        {
            var document = cache.GetDocument(path, false);
            if (document.IsT0)
            {
                httpContext.Response.ContentType = "application/pdf";
                // The bytes go straight to the response pipe without any decoding.
                await httpContext.Response.BodyWriter.WriteAsync(document.AsT0);
                return;
            }
        }

        logger.LogDebug("DocumentsPdfMiddleware");
        httpContext.Response.StatusCode = 404;
    }
}
