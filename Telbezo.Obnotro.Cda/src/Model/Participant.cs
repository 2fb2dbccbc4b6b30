/*
 * Renders a participant's address, telecom and name as CDA markup, with the name wrapped in an
 * element whose tag depends on which property is read.
 */
using System.Text;

namespace Telbezo.Obnotro.Cda.Model;

public record Participant(Address Address, Telecom Telecom)
{
    /// <summary>
    /// Fills both parts with fresh empty instances so that callers never start with nulls.
    /// </summary>
    public Participant() : this(new Address(), new Telecom())
    {
    }

    public string AsCda => ToCda("associatedPerson");

    public string AsCdaGuardian => ToCda("guardianPerson");

    private string ToCda(string typeOfPersonTagName)
    {
        if (Address == null) return string.Empty;

        // A participant with neither a given nor a family name produces no markup at all.
        if (string.IsNullOrEmpty(Address.GivenName) && string.IsNullOrEmpty(Address.FamilyName))
            return string.Empty;

        var sb = new StringBuilder();
        sb.AppendLine(Address.ToCdaAddress());
        // A null Telecom appends only an empty line instead of throwing.
        sb.AppendLine(Telecom?.ToCda());
        sb.AppendLine($"<{typeOfPersonTagName}>");
        sb.AppendLine(Address.ToCdaName());
        sb.AppendLine($"</{typeOfPersonTagName}>");
        return sb.ToString();
    }
}
