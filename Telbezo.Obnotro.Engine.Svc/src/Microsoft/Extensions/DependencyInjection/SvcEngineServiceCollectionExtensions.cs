/*
 * Wires the Svc engine into dependency injection. The "ObnotroEndpoints:Svc" section is bound once
 * into a Settings instance, which is registered as a singleton and captured by the endpoint
 * factory, so all consumers share one object. Each assertion and PDQ person provider is registered
 * three ways: its interface as a singleton cached wrapper, the concrete class as transient, and a
 * Func that resolves a new concrete instance each time it is invoked. The providers request the
 * named "ihe" HTTP client from IHttpClientFactory.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using Telbezo.Obnotro.Engine;
using Telbezo.Obnotro.Engine.Ihe;
using Telbezo.Obnotro.Engine.Svc;
using Telbezo.Obnotro.Services;

namespace Microsoft.Extensions.DependencyInjection;

/// <summary>
/// Adapts the Gins settings to IIheEndpoints. Each property reads the wrapped settings on every
/// access instead of copying values at construction.
/// </summary>
public class GinsEndpoints : IIheEndpoints
{
    private global::Obnotro.Ihe.Svc.Gins.Settings _settings;

    public GinsEndpoints(global::Obnotro.Ihe.Svc.Gins.Settings settings)
    {
        _settings = settings;
    }

    public string Befunde => _settings.Befunde;
    public string Pdq => _settings.Pdq;
    public string Kbs => _settings.Kbs;
    public string EMed => _settings.Emed;
    public string EHealth => _settings.EHealth;
    public string PapGda => _settings.PapGda;
}

public static class SvcEngineServiceCollectionExtensions
{
    public static IServiceCollection AddSvc(this IServiceCollection services, IConfiguration configuration,
        ILogger? logger)
    {
        logger?.LogInformation("Adding Svc Engine...");
        var config = new Settings();
        // Binding happens once, at registration, so later changes in the configuration source are
        // not copied into this instance.
        configuration.GetSection("ObnotroEndpoints:Svc").Bind(config);
        services.AddSingleton(config);
        // The factory ignores both the service provider and the session, so every session gets
        // endpoints over the same config.Gins instance bound above.
        services.AddTransient<Func<Telbezo.Obnotro.Model.SessionInfo, IIheEndpoints>>(sp =>
            session => new GinsEndpoints(config.Gins)
        );

        services.AddTransient<IObnotroAdaptor, IheObnotroAdaptor>();
        // HcpAssertionProvider takes IIdentityAssertionProvider in its constructor, so it receives
        // the cached singleton registered below rather than a bare IdentityAssertionProvider.
        services.AddSingleton<IHcpAssertionProvider, CachedHcpAssertionProvider<HcpAssertionProvider>>();
        services.AddTransient<HcpAssertionProvider>();
        services.AddTransient<Func<HcpAssertionProvider>>(sp => () =>
            sp.GetRequiredService<HcpAssertionProvider>()
        );

        services.AddSingleton<IIdentityAssertionProvider, CachedIdentityAssertionProvider<IdentityAssertionProvider>>();
        services.AddTransient<IdentityAssertionProvider>();
        services.AddTransient<Func<IdentityAssertionProvider>>(sp => () =>
            sp.GetRequiredService<IdentityAssertionProvider>()
        );

        services.AddSingleton<IEImpfAssertionProvider, CachedEImpfAssertionProvider<EImpfAssertionProvider>>();
        services.AddTransient<EImpfAssertionProvider>();
        services.AddTransient<Func<EImpfAssertionProvider>>(sp => () =>
            sp.GetRequiredService<EImpfAssertionProvider>()
        );

        services.AddSingleton<IZpiPdqPersonProvider, CachedZpiPdqPersonProvider<ZpiPdqPersonProvider>>();
        services.AddTransient<ZpiPdqPersonProvider>();
        services.AddTransient<Func<ZpiPdqPersonProvider>>(sp => () =>
            sp.GetRequiredService<ZpiPdqPersonProvider>()
        );

        services.AddSingleton<ILocalPdqPersonProvider, CachedLocalPdqPersonProvider<LocalPdqPersonProvider>>();
        services.AddTransient<LocalPdqPersonProvider>();
        services.AddTransient<Func<LocalPdqPersonProvider>>(sp => () =>
            sp.GetRequiredService<LocalPdqPersonProvider>()
        );
        services.AddTransient<DocumentMetadataCache>();
        services.AddTransient<IConfigurationStatus, ConfigurationStatus>();
        // The assertion and PDQ providers and the engine create clients by the name "ihe", so this name
        // must stay in step with them. Gins:Environment Unspecified gives relative URLs ("/auth/1",
        // "/obnotro-proxy/1/..."); they resolve against this optional base address.
        services.AddHttpClient("ihe", c => c.BaseAddress = configuration.GetValue<Uri>("ObnotroEndpoints:Svc:BaseAddress"));
        return services;
    }
}
