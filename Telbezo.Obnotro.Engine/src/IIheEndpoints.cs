/*
 * Exposes six read-only endpoint strings; implementations decide where each value comes from.
 */
namespace Telbezo.Obnotro.Engine
{
    public interface IIheEndpoints
    {
        string Befunde { get; }
        string Pdq { get; }
        string PapGda { get; }
        string Kbs { get; }
        string EMed { get; }
        string EHealth { get; }
    }
}
