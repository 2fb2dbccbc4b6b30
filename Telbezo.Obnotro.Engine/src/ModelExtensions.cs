/*
 * Converts IHE library person and document models into the local model types returned by the
 * adaptor.
 */
using Telbezo.Obnotro.Model;
using Obnotro.Ihe.Pdq.Model;
using DocumentMetadata = Obnotro.Ihe.Iti18.Model.DocumentMetadata;
using Obnotro.Ihe;
using Google.Protobuf.WellKnownTypes;
using TimeExtensions = Google.Protobuf.WellKnownTypes.TimeExtensions;

namespace Telbezo.Obnotro.Engine;

public static class ModelExtensions
{
    /// <summary>
    /// SocialSecurityNumber is the value of the first id keyed Oids.svnr, or null when the person
    /// has none.
    /// </summary>
    public static PatientInfo ToLocal(this Person person)
    {
        return new PatientInfo
        {
            FamilyName = person.FamilyName,
            GivenName = person.GivenName,
            SocialSecurityNumber = person.Ids
                .Where(x => x.Key == Oids.svnr)
                .Select(x => x.Value)
                .FirstOrDefault(),
            BirthdateAsDateTime = person.BirthDate
        };
    }
    /// <summary>
    /// A null unique id, name or MIME type becomes an empty string. The creation time is converted
    /// to UTC first, because protobuf Timestamp conversion requires a UTC DateTime.
    /// </summary>
    public static DocumentInfo ToLocal(this DocumentMetadata metadaten)
    {
        return new DocumentInfo
        {
            UniqueId = metadaten.DocumentUniqueId ?? string.Empty,
            Title = metadaten.Name ?? string.Empty,
            MimeType = metadaten.MimeType ?? string.Empty,
            HomeCommunityId = metadaten.HomeCommunityId,
            Date = TimeExtensions.ToTimestamp(
                metadaten.CreationTime.ToUniversalTime()),
            Institution = metadaten.AuthorInstitution,
            Author = metadaten.AuthorPerson        
        };
    }
}
