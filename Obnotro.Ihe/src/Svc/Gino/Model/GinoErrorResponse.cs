/*
 * Shape of the JSON body the Gino status endpoint sends with a 500 reply. GetStatus uses only Text
 * from it, and absent fields stay empty.
 */
using Newtonsoft.Json;

namespace Obnotro.Ihe.Svc.Gino.Model;

public class GinoErrorResponse
{
    [JsonProperty(PropertyName = "code")]
    public string Code { get; set; } = string.Empty;

    [JsonProperty(PropertyName = "detailCode")]
    public string DetailCode { get; set; } = string.Empty;

    [JsonProperty(PropertyName = "text")]
    public string Text { get; set; } = string.Empty;
}
