namespace Telbezo.Obnotro.Engine
{
    /// <summary>
    /// Marks the person lookup at the central patient index (ZPI).
    /// </summary>
    public interface IZpiPdqPersonProvider : IPdqPersonProvider
    {
    }
}
