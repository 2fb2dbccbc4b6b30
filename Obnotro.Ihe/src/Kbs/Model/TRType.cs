/*
 * Unspecified is 0, and the other two members carry explicit numbers.
 */
namespace Obnotro.Ihe.Kbs.Model
{
    public enum TRType
    {
        Unspecified,
        K101 = 101,
        K103 = 103
    }
}
