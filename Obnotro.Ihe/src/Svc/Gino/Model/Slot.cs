/*
 * Three members serialized in camelCase via EnumMember, so BaseNfc is written as "baseNfc".
 */
using System.Runtime.Serialization;

namespace Obnotro.Ihe.Svc.Gino.Model
{
    public enum Slot
    {
        [EnumMember(Value = "baseContact")]
        BaseContact,
        [EnumMember(Value = "baseNfc")]
        BaseNfc,
        [EnumMember(Value = "satellite")]
        Satellite,
    }
}
