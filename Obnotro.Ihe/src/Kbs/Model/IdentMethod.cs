/*
 * Unspecified is 0, and the other member carries its explicit number.
 */
namespace Obnotro.Ihe.Kbs.Model
{
    public enum IdentMethod
    {
        Unspecified,
        PIM103 = 103,
    }
}
