/*
 * Two members, serialized in lower case via EnumMember.
 */
using System.Runtime.Serialization;

namespace Obnotro.Ihe.Svc.Gino.Model
{
    public enum SigType
    {
        [EnumMember(Value = "sv")]
        Sv,
        [EnumMember(Value = "vp")]
        Vp,
    }
}
