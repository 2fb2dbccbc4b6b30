/*
 * Maps the card data object of a Gino status reply through Json.NET. CardType and Geschlecht are
 * read as enum names through StringEnumConverter, and ekvk is a nested CardDataEkvk. Every other
 * field stays a string, geburtsdatum included, and is not parsed. Missing string fields stay empty
 * rather than null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Obnotro.Ihe.Svc.Gino.Model;

public class CardData
{
    /// <summary>
    /// GetStatusSlot and GetCardType compare against this value. A name that matches no CardType
    /// member makes deserialization fail.
    /// </summary>
    [JsonProperty(PropertyName = "cardType")]
    [JsonConverter(typeof(StringEnumConverter))]
    public CardType CardType { get; set; }

    /// <summary>
    /// Nullable, so a missing geschlecht stays null instead of taking a default Sex value.
    /// </summary>
    [JsonProperty(PropertyName = "geschlecht")]
    [JsonConverter(typeof(StringEnumConverter))]
    public Sex? Geschlecht { get; set; }

    [JsonProperty(PropertyName = "ekvk")]
    public CardDataEkvk? Ekvk { get; set; }

    [JsonProperty(PropertyName = "nummer")]
    public string Nummer { get; set; } = string.Empty;

    [JsonProperty(PropertyName = "cin")]
    public string Cin { get; set; } = string.Empty;

    [JsonProperty(PropertyName = "csn")]
    public string Csn { get; set; } = string.Empty;

    [JsonProperty(PropertyName = "titel")]
    public string Titel { get; set; } = string.Empty;

    [JsonProperty(PropertyName = "titelLatin1")]
    public string TitelLatin1 { get; set; } = string.Empty;

    [JsonProperty(PropertyName = "vorname")]
    public string Vorname { get; set; } = string.Empty;

    [JsonProperty(PropertyName = "vornameLatin1")]
    public string VornameLatin1 { get; set; } = string.Empty;

    [JsonProperty(PropertyName = "nachname")]
    public string Nachname { get; set; } = string.Empty;

    [JsonProperty(PropertyName = "nachnameLatin1")]
    public string NachnameLatin1 { get; set; } = string.Empty;

    [JsonProperty(PropertyName = "titelHinten")]
    public string TitelHinten { get; set; } = string.Empty;

    [JsonProperty(PropertyName = "titelHintenLatin1")]
    public string TitelHintenLatin1 { get; set; } = string.Empty;

    [JsonProperty(PropertyName = "geburtsdatum")]
    public string Geburtsdatum { get; set; } = string.Empty;
}
