/*
 * One document entry as read from a stored-query reply; strings default to empty and CreationTime
 * to DateTime.MinValue, which AdhocQueryRequestBase also uses when the time cannot be parsed.
 */
namespace Obnotro.Ihe.Iti18.Model
{
    public class DocumentMetadata
    {
        public string EntryUUID { get; set; } = string.Empty;
        public string RepositoryUniqueId { get; set; } = string.Empty;
        public string DocumentUniqueId { get; set; } = string.Empty;
        public string HomeCommunityId { get; set; } = string.Empty;
        public string MimeType { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string AuthorInstitution { get; set; } = string.Empty;
        public string AuthorPerson { get; set; } = string.Empty;
        public DateTime CreationTime { get; set; } = DateTime.MinValue;
    }
}
