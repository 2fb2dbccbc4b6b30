/*
 * Request body for the Gino status call. Every field except SigType is nullable, so GetStatus,
 * which ignores nulls, sends only the fields a caller sets.
 */
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Obnotro.Ihe.Svc.Gino.Model;

public class StatusRequest
{
    [JsonProperty(PropertyName = "svnr")]
    public string? Svnr { get; set; }

    [JsonProperty(PropertyName = "vpnr")]
    public string? Vpnr { get; set; }

    [JsonProperty(PropertyName = "handle")]
    public string? Handle { get; set; }

    /// <summary>
    /// Together with IgnoreAndPopulate in GetStatus, a value of Sv is left out of the JSON, and any
    /// other value goes out as its enum name.
    /// </summary>
    [JsonProperty(PropertyName = "sigType")]
    [DefaultValue(SigType.Sv)]
    [JsonConverter(typeof(StringEnumConverter))]
    public SigType SigType { get; set; }

    [JsonProperty(PropertyName = "sigIn")]
    public string? SigIn { get; set; }

    [JsonProperty(PropertyName = "sigCert")]
    public bool? SigCert { get; set; }

    [JsonProperty(PropertyName = "pin")]
    public string? Pin { get; set; }

    [JsonProperty(PropertyName = "returnCardData")]
    public bool? ReturnCardData { get; set; }

    [JsonProperty(PropertyName = "returnEhicData")]
    public bool? ReturnEhicData { get; set; }

    [JsonProperty(PropertyName = "returnToken")]
    public bool? ReturnToken { get; set; }
}
