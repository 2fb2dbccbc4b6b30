namespace Telbezo.Obnotro.Engine
{
    /// <summary>
    /// Marks the person lookup at the local patient index.
    /// </summary>
    public interface ILocalPdqPersonProvider : IPdqPersonProvider
    {
    }
}
