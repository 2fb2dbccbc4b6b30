/*
 * Type holds the type name that GetCQMessage resolves by reflection.
 */
namespace Telbezo.Obnotro.Messagestore;

public class MessageType
{
    public int Id { get; set; }
    public string Type { get; set; } = null!;
}
