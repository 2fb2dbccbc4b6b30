/*
 * Runs the KbsEnd sweep outside a web host. It builds its own service provider from configuration
 * with Serilog-backed logging, resolves a KbsTerminator and the settings, and calls Kick for each
 * tenant in turn. If the terminator or the settings are missing, it logs the problem and returns
 * without doing any work. The provider is disposed when the run ends.
 */
namespace Telbezo.Obnotro.S0;

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using Serilog;

using Telbezo.Obnotro.DataProviders;

public class KickKbsEndStrategy
{
    public async Task Kick(IConfiguration configuration)
    {
        await using var serviceProvider = InitDI(configuration);
        var logger = serviceProvider.GetRequiredService<ILogger<KickKbsEndStrategy>>();
        logger.LogDebug("Starting KickKbsEndStrategy");

        var kbsTerminator = serviceProvider.GetService<KbsTerminator>();
        if (kbsTerminator == null)
        {
            logger.LogError("kbsTerminator == null");
            return;
        }
            
        var settings = serviceProvider.GetService<TdSettings>();
        if (settings == null)
        {
            logger.LogError("settings == null");
            return;
        }

        foreach (var tenant in settings.Tenants)
        {
            logger.LogDebug("KbsEnd: {name}", tenant.Facility.Name);
            await kbsTerminator.Kick(tenant.Facility);
        }

        logger.LogDebug("All done!");
    }

    /// <summary>
    /// Registers the Obnotro services together with the terminator, the feature logger and the HTTP
    /// client factory that the feature logger needs.
    /// </summary>
    private ServiceProvider InitDI(IConfiguration configuration)
    {
        ServiceCollection ObnotroServices = new ServiceCollection();
        ObnotroServices.AddSingleton<ILoggerFactory>((services) =>
        {
            return new Serilog.Extensions.Logging.SerilogLoggerFactory();
        });
        // An open generic registration, so any ILogger<T> resolves through the Serilog-backed
        // factory above.
        ObnotroServices.AddSingleton(typeof(ILogger<>), typeof(Logger<>));
        ObnotroServices.ConfigureObnotroServices(configuration, null);
        ObnotroServices.AddTransient<KbsTerminator>();
        ObnotroServices.AddTransient<IFeatureLogger, FeatureLogger>();
        ObnotroServices.AddHttpClient();

        return ObnotroServices.BuildServiceProvider();
    }
}
