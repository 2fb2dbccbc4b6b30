/*
 * Holds a string identifier and an integer product number as a mutable struct that is compared by
 * value.
 */
namespace Obnotro.Ihe;

public struct HerstellerInfo
{
    public HerstellerInfo(string herstellerId, int productId)
    {
        HerstellerId = herstellerId;
        ProductId = productId;
    }

    public string HerstellerId { set; get; }
    public int ProductId { set; get; }

    /// <summary>
    /// Two instances are equal when both fields match; the tuple comparison treats strings
    /// case-sensitively and treats two null identifiers as equal.
    /// </summary>
    public override readonly bool Equals(object obj)
        => obj is HerstellerInfo other && (HerstellerId, ProductId).Equals((other.HerstellerId, other.ProductId));

    public override readonly int GetHashCode() => (HerstellerId, ProductId).GetHashCode();

    public static bool operator ==(HerstellerInfo left, HerstellerInfo right) => left.Equals(right);

    public static bool operator !=(HerstellerInfo left, HerstellerInfo right) => !(left == right);
}
