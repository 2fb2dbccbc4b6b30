namespace Telbezo.Obnotro.Engine
{
    /// <summary>
    /// Marks the provider of the user's identity assertion, the first step of the assertion chain.
    /// </summary>
    public interface IIdentityAssertionProvider : IAssertionProvider
    {
    }
}
