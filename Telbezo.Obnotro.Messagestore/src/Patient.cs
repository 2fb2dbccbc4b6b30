/*
 * Internal patient row; GetPatientsOfStatus returns its Extension and Oid.
 */
namespace Telbezo.Obnotro.Messagestore;

public class Patient
{
    public int Id { get; set; }
    public string Extension { get; set; } = null!;
    public string Oid { get; set; } = null!;
}
