/*
 * Holds the ekvk part of a Gino card data object. All three fields are plain strings that default
 * to empty when missing, and none is parsed.
 */
using Newtonsoft.Json;

namespace Obnotro.Ihe.Svc.Gino.Model;

public class CardDataEkvk
{
    [JsonProperty(PropertyName = "traegerName")]
    public string TraegerName { get; set; } = string.Empty;

    [JsonProperty(PropertyName = "traegerNummer")]
    public string TraegerNummer { get; set; } = string.Empty;

    [JsonProperty(PropertyName = "verfallsdatum")]
    public string Verfallsdatum { get; set; } = string.Empty;
}
