/*
 * One reader slot in a status reply. It holds the registered card type, the card data, the token
 * returned by the token lookups, and a signature string that stays empty when absent.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Obnotro.Ihe.Svc.Gino.Model;

public class StatusSlot
{
    [JsonProperty(PropertyName = "registered")]
    [JsonConverter(typeof(StringEnumConverter))]
    public CardType Registered { get; set; }

    [JsonProperty(PropertyName = "cardData")]
    public CardData? CardData { get; set; }

    [JsonProperty(PropertyName = "token")]
    public Token? Token { get; set; }

    [JsonProperty(PropertyName = "sig")]
    public string Sig { get; set; } = string.Empty;
}
