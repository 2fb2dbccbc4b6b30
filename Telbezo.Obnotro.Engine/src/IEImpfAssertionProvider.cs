namespace Telbezo.Obnotro.Engine
{
    /// <summary>
    /// Marks the provider of the e-Impfpass context assertion (HCP assertion exchanged at ETS for context 103).
    /// </summary>
    public interface IEImpfAssertionProvider : IAssertionProvider
    {
    }
}
