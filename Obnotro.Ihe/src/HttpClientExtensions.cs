/*
 * Sends an HTTP request and folds every outcome into a ValueOrError: thrown exceptions and non-200
 * replies become ErrorResponse values, while a 200 reply is returned unchanged.
 */
using System.Net;
using Microsoft.Extensions.Logging;

namespace Obnotro.Ihe;

public static class HttpClientExtensions
{
    internal static async Task<ValueOrError<HttpResponseMessage>> SendAsyncEx(
        this HttpClient client,
        HttpRequestMessage requestMessage,
        CancellationToken cancellationToken,
        ILogger logger = null)
    {
        HttpResponseMessage responseMessage;
        try
        {
            responseMessage = await client.SendAsync(requestMessage, cancellationToken);
        }
        catch (Exception e)
        {
            // Any exception, cancellation included, is logged and returned as text instead of
            // propagating to the caller.
            logger?.LogError(e, nameof(HttpClientExtensions));
            return new ErrorResponse(e.ToString());
        }

        // Only exactly 200 counts as success; even 201 or 204 yields an error such as "Status:
        // NotFound: <body>".
        if (responseMessage.StatusCode != HttpStatusCode.OK)
        {
            var contentString = await responseMessage.Content.ReadAsStringAsync(cancellationToken);
            logger?.LogDebug("HttpClientExtensions: got {content}", contentString);
            return new ErrorResponse($"Status: {responseMessage.StatusCode}: {contentString}");
        }

        return responseMessage;
    }
}
