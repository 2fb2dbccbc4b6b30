/*
 * Holds the base address that GetStatus posts to and the PIN sent for the oCard token.
 */
namespace Obnotro.Ihe.Svc.Gino;

public class Settings
{
    public string Address { get; set; } = "https://192.168.4.3";
    public string Pin { get; set; } = string.Empty;
}
