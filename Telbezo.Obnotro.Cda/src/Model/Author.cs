using System;

namespace Telbezo.Obnotro.Cda.Model;

/// <summary>
/// Die verantwortliche Pflegekraft für das Dokument (Author / Hauptverantwortlicher im Header)
/// </summary>
/// <param name="AuthorId">eindeutige ID - CDA-PFIratErsteller </param>
/// <param name="GivenName">Vorname der Pflegekraft </param>
/// <param name="FamilyName">Nachname der Pflegekraft</param>
/// <param name="RoleCode">Rollentyp nach GTelVoGDARolleCS</param>
/// <param name="Telecom">Telekommunikationsangabe Telefon</param>
public record Author(
    Guid AuthorId,
    string GivenName,
    string FamilyName,
    int? RoleCode,
    Telecom Telecom)
{
    /// <summary>
    /// Every default Author gets a fresh random id, so AuthorId is never Guid.Empty unless it is
    /// set explicitly. The null RoleCode fails validation until a role is chosen.
    /// </summary>
    public Author() : this(Guid.NewGuid(), string.Empty, string.Empty, null, new Telecom())
    { }
}
