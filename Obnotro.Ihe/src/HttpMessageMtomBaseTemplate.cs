/*
 * Sends rendered content as an MTOM multipart/related body, taking the body and its boundary from
 * MtomRequest.GetRequest and describing both in the Content-Type header.
 */
using System.Net.Http.Headers;
using System.Text;
using Obnotro.Ihe.Mtom;
using Microsoft.Extensions.Logging;

namespace Obnotro.Ihe;

public abstract class HttpMessageMtomBaseTemplate<T> : HttpMessageBaseTemplate<T>
{
    protected HttpMessageMtomBaseTemplate(ILogger logger = null)
        : base("multipart/related", logger)
    {
    }

    protected override StringContent CreateContent(string content)
    {
        var (body, boundary) = MtomRequest.GetRequest(content);
        var stringContent = new StringContent(body, Encoding.UTF8);
        // The header that StringContent set is replaced so the multipart parameters can be
        // attached; the boundary comes from the same GetRequest call that built the body, so the
        // two stay in step.
        stringContent.Headers.ContentType = new MediaTypeHeaderValue("multipart/related", "UTF-8");
        stringContent.Headers.ContentType.Parameters.Add(new NameValueHeaderValue("boundary", $"\"{boundary}\""));
        stringContent.Headers.ContentType.Parameters.Add(new NameValueHeaderValue("type", "\"application/xop+xml\""));
        stringContent.Headers.ContentType.Parameters.Add(new NameValueHeaderValue("start", "\"<http://tempuri.org/0>\""));
        stringContent.Headers.ContentType.Parameters.Add(new NameValueHeaderValue("start-info", "\"application/soap+xml\""));
        return stringContent;
    }
}
