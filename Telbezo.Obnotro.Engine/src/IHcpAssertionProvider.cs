namespace Telbezo.Obnotro.Engine
{
    /// <summary>
    /// Marks the provider of the HCP assertion (identity assertion exchanged at ETS for the configured role).
    /// </summary>
    public interface IHcpAssertionProvider : IAssertionProvider
    {
    }
}
