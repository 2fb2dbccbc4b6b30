/*
 * Top-level status reply. Status is null when the JSON has no status object, and the card lookups
 * then report that no card was found.
 */
using Newtonsoft.Json;

namespace Obnotro.Ihe.Svc.Gino.Model;

public class StatusResponse
{
    [JsonProperty(PropertyName = "status")]
    public Status? Status { get; set; }

    [JsonProperty(PropertyName = "handle")]
    public string Handle { get; set; } = string.Empty;
}
