/*
 * Registers the Elverio middleware client, the HL7 engine and their settings in a
 * dependency-injection container, using values bound once from configuration. The bound settings
 * object is added as a singleton, so ConfigurationStatus later reads the same instance. The
 * middleware config is built right away, but its certificate is deferred to the singleton factory.
 * The HL7 config, including its certificate, is built in full during registration. Certificate
 * failures are logged instead of thrown, so registration always finishes.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Telbezo.Obnotro.DataProviders;
using Telbezo.Obnotro.Engine.Elverio;
using Telbezo.Obnotro.Hl7;
using Telbezo.Obnotro.Elverio;

namespace Microsoft.Extensions.DependencyInjection;

public static class ElverioEngineServiceCollectionExtensions
{
    /// <summary>
    /// Reads "ObnotroEndpoints:Elverio" once at registration, so later configuration changes are not
    /// picked up. The logger is optional, and every log call tolerates null.
    /// </summary>
    public static IServiceCollection AddElverio(this IServiceCollection services, IConfiguration configuration
        , ILogger? logger)
    {
        logger?.LogInformation("Adding Elverio Engine...");

        var settings = new ElverioSettings();
        configuration.GetSection("ObnotroEndpoints:Elverio").Bind(settings);
        // The same instance that is bound here is shared with every consumer of ElverioSettings,
        // including the status report.
        services.AddSingleton(settings);
        var elverioConfig = new ElverioServiceConfig
        {
            BaseAddress = settings.ElverioMiddleware.Address
        };

        if (string.IsNullOrEmpty(elverioConfig.BaseAddress))
            logger?.LogWarning("No Address for elverio middleware");

        // The certificate is loaded lazily, on the first resolve of ElverioServiceConfig. A load
        // failure is only logged, and the config is still returned with a null Certificate.
        services.AddSingleton(sp =>
        {
            try
            {
                elverioConfig.Certificate = settings.ElverioMiddleware.Certificate?.GetCertificate2(true);
                logger?.LogInformation("elverio middleware: {address}, {subject}", elverioConfig.BaseAddress,
                    elverioConfig.Certificate?.Subject);
            }
            catch (Exception ex)
            {
                logger?.LogError(ex, "error setting elverio certificate");
            }

            // The factory closes over the elverioConfig built above, so the one singleton it
            // returns is that instance with Certificate filled in.
            return elverioConfig;
        });
        
        services.AddTransient<ElverioServiceFactory>();
        services.AddSingleton<DocumentMetadataCache>();

        services.AddScoped<Telbezo.Obnotro.Services.IObnotroAdaptor, ElverioObnotroAdaptor>();

        var config = new Hl7EngineConfig();
#pragma warning disable CS0618
        try
        {
            // Unlike the middleware certificate, this one is loaded right away at registration. If
            // loading fails, Certificate stays null and registration continues.
            config.Certificate = settings.Hl7?.Certificate?.GetCertificate2(true);
        }
        catch (Exception ex)
        {
            logger?.LogError(ex, "error setting hl7 certificate");
        }

        var (address, port) = (settings.Hl7?.Address).GetAddressAndPort();
        config.Address = address;
        // When no port is found in the address, 5236 is used.
        config.Port = port ?? 5236;
        if (string.IsNullOrEmpty(config.Address))
            logger?.LogWarning("Hl7:Address is not set!");
        config.ReceivingApplication = settings.Hl7?.ReceivingApplication;
        config.ReceivingFacility = settings.Hl7?.ReceivingFacility;

#pragma warning restore CS0618
        services.AddSingleton(config);
        services.AddTransient<Hl7Engine>();

        // Each call to the injected delegate resolves a new transient Hl7Engine, so consumers can
        // create engines on demand.
        services.AddTransient<Func<Hl7Engine>>(serviceProvider =>
            () => serviceProvider.GetRequiredService<Hl7Engine>());

        services.AddTransient<Telbezo.Obnotro.Services.IConfigurationStatus, ConfigurationStatus>();

        return services;
    }
}
