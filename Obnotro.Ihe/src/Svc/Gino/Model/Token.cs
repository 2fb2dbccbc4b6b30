/*
 * Token taken from a card slot, holding its value plus svnr and vpnr as strings; missing fields
 * stay empty.
 */
using Newtonsoft.Json;

namespace Obnotro.Ihe.Svc.Gino.Model;

public class Token
{
    [JsonProperty(PropertyName = "value")]
    public string Value { get; set; } = string.Empty;

    [JsonProperty(PropertyName = "svnr")]
    public string Svnr { get; set; } = string.Empty;

    [JsonProperty(PropertyName = "vpnr")]
    public string Vpnr { get; set; } = string.Empty;
}
