/*
 * Card states with serialized names set via EnumMember; only eCard and oCard differ from their
 * member names, each written with a hyphen.
 */
using System.Runtime.Serialization;


namespace Obnotro.Ihe.Svc.Gino.Model
{
    public enum CardType
    {
        [EnumMember(Value = "unknown")]
        unknown,
        [EnumMember(Value = "empty")]
        empty,
        [EnumMember(Value = "e-card")]
        eCard,
        [EnumMember(Value = "o-card")]
        oCard,
        [EnumMember(Value = "notsupported")]
        notsupported,
        [EnumMember(Value = "notavailable")]
        notavailable,
    }
}
