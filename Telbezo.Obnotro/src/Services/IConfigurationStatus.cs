/*
 * Contract that asynchronously reports the configuration status as a string.
 */
namespace Telbezo.Obnotro.Services;

public interface IConfigurationStatus
{

    public Task<string> GetStatus();
}
