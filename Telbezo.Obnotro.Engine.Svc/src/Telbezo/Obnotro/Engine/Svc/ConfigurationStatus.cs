using System.Text;
using Telbezo.Obnotro.Services;

namespace Telbezo.Obnotro.Engine.Svc;

class ConfigurationStatus : IConfigurationStatus
{
    private readonly Settings _settings;

    public ConfigurationStatus(Settings settings)
    {
        _settings = settings;
    }

    /// <summary>
    /// Reports only the Gins Obnotro gateway value; no network call is made, hence the completed task.
    /// </summary>
    public Task<string> GetStatus()
    {
        var status = new StringBuilder();
        status.AppendLine($"Agw: {_settings.Gins.Obnotro}");
        return Task.FromResult(status.ToString());
    }
}
