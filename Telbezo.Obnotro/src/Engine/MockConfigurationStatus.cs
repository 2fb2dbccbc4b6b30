/*
 * Status provider that always returns the fixed text "Mock" without doing any work.
 */
using Telbezo.Obnotro.Services;

namespace Telbezo.Obnotro.Engine
{
    public class MockConfigurationStatus : IConfigurationStatus
    {
        public Task<string> GetStatus()
        {
            return Task.FromResult("Mock");
        }
    }
}
