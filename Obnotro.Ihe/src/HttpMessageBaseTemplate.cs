/*
 * Base for request templates that render their data to a string, wrap it as POST content and leave
 * parsing of the reply to subclasses through AnalyseResponse.
 */
using System.Collections.ObjectModel;
using System.Net.Http.Headers;
using System.Text;
using Microsoft.Extensions.Logging;

namespace Obnotro.Ihe;

public abstract class HttpMessageBaseTemplate<T>
    : IHttpMessageTemplate<T>
{
    protected Dictionary<string, object> _data;
    protected readonly string _contentType;

    protected readonly ILogger _logger;

    protected HttpMessageBaseTemplate(string contentType, ILogger logger = null)
    {
        _data = new Dictionary<string, object>();
        _contentType = contentType;
        _logger = logger;
    }

    /// <summary>
    /// Returns a read-only view over _data, or over an empty dictionary when _data is null; later
    /// changes to _data show through the view.
    /// </summary>
    public IReadOnlyDictionary<string, object> GetData()
        => new ReadOnlyDictionary<string, object>(_data ?? new ());

    /// <summary>
    /// A null uri leaves the request URI unset, so the HttpClient's BaseAddress is used; subclasses
    /// change the body format by overriding CreateContent.
    /// </summary>
    public virtual HttpRequestMessage GetHttpRequestMessage(string uri = null)
    {
        var content = this.RenderRaw();
        var stringContent = CreateContent(content);
        var request = new HttpRequestMessage(HttpMethod.Post, uri);
        request.Content = stringContent;
        request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("*/*"));
        request.Headers.Add("User-Agent", "Obnotro-Ihe-Client");
        return request;
    }

    protected virtual StringContent CreateContent(string content)
        => new StringContent(content, Encoding.UTF8, _contentType);

    public abstract Task<ValueOrError<T>> AnalyseResponse(HttpResponseMessage response);
}
