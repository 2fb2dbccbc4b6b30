/*
 * Contract for request templates: build the request for a URI, expose named data, and parse the
 * response into a value or an error.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Obnotro.Ihe
{
    public interface IHttpMessageTemplate<T>
    {
        HttpRequestMessage GetHttpRequestMessage(string uri);

        IReadOnlyDictionary<string, object> GetData();

        Task<ValueOrError<T>> AnalyseResponse(HttpResponseMessage response);
    }
}
