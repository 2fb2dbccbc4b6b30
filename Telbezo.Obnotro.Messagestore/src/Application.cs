namespace Telbezo.Obnotro.Messagestore;

/// <summary>
/// The sending application a message was stored for.
/// </summary>
public class Application
{
    public int Id { get; set; }
    public string Name { get; set; } = null!;
    public string Oid { get; set; } = null!;
}
