namespace Telbezo.Obnotro.Messagestore;

/// <summary>
/// The care home (sending facility) a message was stored for.
/// </summary>
public class Facility
{
    public int Id { get; set; }
    public string Name { get; set; } = null!;
    public string Oid { get; set; } = null!;
}
