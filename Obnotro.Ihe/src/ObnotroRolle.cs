/*
 * Unspecified is 0; the token request templates store the role as its integer value.
 */
namespace Obnotro.Ihe
{
    public enum ObnotroRolle
    {
        Unspecified,
        Krankenhaus = 702,
        Pflege = 703,
    }
}
