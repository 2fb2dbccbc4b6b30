/*
 * Converts a person's name and address to and from CDA XML fragments. ToCdaAddress and ToCdaName
 * build escaped <addr> and <name> text line by line. The two ToAddress overloads read the child
 * elements of parsed XmlNodes back into a fresh record, and any element that is missing becomes an
 * empty string.
 */
using System.Text;
using System.Xml;

namespace Telbezo.Obnotro.Cda.Model;

/// <summary>
/// Address des Behandlers (Author Address)
/// </summary>
/// <param name="Prefix">Prefix des Autorennamens (Anrede)</param>
/// <param name="GivenName">Vorname des Autors</param>
/// <param name="FamilyName">Nachname des Autors</param>
public record Address(
    string Prefix,
    string GivenName,
    string FamilyName,
    string StreetAddressLine,
    string PostalCode,
    string City,
    string Country)
{
    public Address() : this(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty)
    { }

    public string AsCda => ToCdaAddress();

    public string ToCdaAddress()
    {
        // Returns an empty string, not an empty <addr> element, when street, postal code and city
        // are all null or empty. Country alone therefore produces nothing, e.g. a record with only
        // Country set renders as "".
        if (string.IsNullOrEmpty(StreetAddressLine) && string.IsNullOrEmpty(PostalCode) && string.IsNullOrEmpty(City))
        {
            return string.Empty;
        }
        StringBuilder sb = new();
        sb.AppendLine("<addr>");
        // Each child element is written only for a non-empty value, one per line with a tab
        // indent; the ?. check skips a null field instead of throwing.
        if (StreetAddressLine?.Length > 0) sb.AppendLine($"\t<streetAddressLine>{Escape(StreetAddressLine)}</streetAddressLine>");
        if (PostalCode?.Length > 0) sb.AppendLine($"\t<postalCode>{Escape(PostalCode)}</postalCode>");
        if (City?.Length > 0) sb.AppendLine($"\t<city>{Escape(City)}</city>");
        if (Country?.Length > 0) sb.AppendLine($"\t<country>{Escape(Country)}</country>");
        sb.AppendLine("</addr>");
        return sb.ToString();
    }
    /// <summary>
    /// Unlike ToCdaAddress, always emits the &lt;name&gt; wrapper, so three empty parts still give
    /// an opening and a closing tag.
    /// </summary>
    public string ToCdaName()
    {
        StringBuilder sb = new();
        sb.AppendLine("<name>");
        if (Prefix?.Length > 0) sb.AppendLine($"\t<prefix qualifier=\"AC\">{Escape(Prefix)}</prefix>");
        if (GivenName?.Length > 0) sb.AppendLine($"\t<given>{Escape(GivenName)}</given>");
        if (FamilyName?.Length > 0) sb.AppendLine($"\t<family>{Escape(FamilyName)}</family>");
        sb.AppendLine("</name>");
        return sb.ToString();
    }

    /// <summary>
    /// SecurityElement.Escape turns &amp;, &lt;, &gt;, quotes and apostrophes into entities so
    /// field text cannot alter the markup; its null result for null input becomes "".
    /// </summary>
    private static string Escape(string value)
    {
        return System.Security.SecurityElement.Escape(value) ?? string.Empty;
    }

    /// <summary>
    /// A null node gives an all-empty record. Name fields always stay empty here. The indexer takes
    /// the first direct child with each name, and InnerText also includes the text of nested
    /// elements.
    /// </summary>
    public static Address ToAddress(XmlNode cdaAddrNode)
    {
        Address addr = new();

        if (cdaAddrNode == null)
        {
            return addr;
        }

        string streetAddressLine = cdaAddrNode["streetAddressLine"]?.InnerText ?? "";
        string postalCode = cdaAddrNode["postalCode"]?.InnerText ?? "";
        string city = cdaAddrNode["city"]?.InnerText ?? "";
        string country = cdaAddrNode["country"]?.InnerText ?? "";

        addr = addr with
        {
            StreetAddressLine = streetAddressLine,
            PostalCode = postalCode,
            City = city,
            Country = country
        };

        return addr;
    }

    /// <summary>
    /// Either node may be null, leaving its fields empty. The address is read first because
    /// ToAddress(XmlNode) starts from a new record; the name fields are then applied with a
    /// with-expression.
    /// </summary>
    public static Address ToAddress(XmlNode? cdaAddrNode, XmlNode? cdaNameNode)
    {
        Address addr = new ();

        if (cdaAddrNode != null)
        {
            addr = ToAddress(cdaAddrNode);
        }

        if (cdaNameNode != null)
        {
            string prefix = cdaNameNode["prefix"]?.InnerText ?? "";
            string givenName = cdaNameNode["given"]?.InnerText ?? "";
            string familyName = cdaNameNode["family"]?.InnerText ?? "";

            addr = addr with { Prefix = prefix, GivenName = givenName, FamilyName = familyName };
        }

        return addr;
    }
}
