/*
 * Three members whose EnumMember names equal the member names.
 */
using System.Runtime.Serialization;

namespace Obnotro.Ihe.Svc.Gino.Model
{
    public enum Sex
    {
        [EnumMember(Value = "M")]
        M,
        [EnumMember(Value = "W")]
        W,
        [EnumMember(Value = "F")]
        F,
    }
}
