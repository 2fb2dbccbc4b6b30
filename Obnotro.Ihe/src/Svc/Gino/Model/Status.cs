/*
 * Groups the three card slots of a Gino status reply.
 */
using Newtonsoft.Json;

namespace Obnotro.Ihe.Svc.Gino.Model;

public class Status
{
    [JsonProperty(PropertyName = "baseContact")]
    public StatusSlot? BaseContact { get; set; }

    [JsonProperty(PropertyName = "baseNfc")]
    public StatusSlot? BaseNfc { get; set; }

    [JsonProperty(PropertyName = "satellite")]
    public StatusSlot? Satellite { get; set; }

    /// <summary>
    /// Checks base contact, then base NFC, then satellite, and returns the first slot whose card
    /// data has the given type. A null slot or null card data skips to the next one, and null means
    /// no match.
    /// </summary>
    public StatusSlot? GetStatusSlot(CardType cardType)
    {
        if (BaseContact?.CardData?.CardType == cardType)
        {
            return BaseContact;
        }

        if (BaseNfc?.CardData?.CardType == cardType)
        {
            return BaseNfc;
        }

        if (Satellite?.CardData?.CardType == cardType)
        {
            return Satellite;
        }

        return null;
    }
}
