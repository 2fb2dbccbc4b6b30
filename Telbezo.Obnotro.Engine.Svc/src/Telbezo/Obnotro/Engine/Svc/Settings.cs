using Obnotro.Ihe.Svc.Gins;

namespace Telbezo.Obnotro.Engine.Svc;

/// <summary>
/// Bound from "ObnotroEndpoints:Svc"; both sections default to empty instances when missing.
/// </summary>
public class Settings
{
    public global::Obnotro.Ihe.Svc.Gino.Settings Gino { get; set; } = new();
    public global::Obnotro.Ihe.Svc.Gins.Settings Gins { get; set; } = new();
}
