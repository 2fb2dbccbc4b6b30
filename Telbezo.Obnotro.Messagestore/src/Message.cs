/*
 * One stored command or query, with integer foreign keys and matching navigation properties, the
 * patient Hash, the cleared protobuf Data, the serialized Result and the local-time Date it was
 * stored. The KBS lookups ignore rows whose Result is null.
 */
namespace Telbezo.Obnotro.Messagestore;

public class Message
{
    public int Id { get; set; }
    public byte[] Hash { get; set; } = null!;
    public byte[]? Data { get; set; }
    public byte[]? Result { get; set; }
    public DateTime Date { get; set; }
    public string SessionId { get; set; } = null!;
    public int TypeId { get; set; }
    public int UserId { get; set; }
    public int ApplicationId { get; set; }
    public int FacilityId { get; set; }
    public int PatientId { get; set; }
    public bool Success { get; set; }
    public User User { get; set; } = null!;
    public MessageType Type { get; set; } = null!;
    public Application Application { get; set; } = null!;
    public Facility Facility { get; set; } = null!;
    public Patient Patient { get; set; } = null!;
}
