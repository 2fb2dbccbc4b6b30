/*
 * Registers the A1 engine with dependency injection. It binds the ObnotroEndpoints:A1 section into
 * one Settings instance that every provider shares, and wires the assertion providers and the PDQ
 * person providers. Each provider interface resolves to a singleton cached wrapper around a
 * transient concrete provider. A Func factory is also registered for each concrete provider so
 * that a fresh instance can be resolved on demand. The providers form a chain: the identity
 * assertion feeds the HCP assertion, which in turn feeds the EImpf assertion and both PDQ lookups,
 * all through the named "ihe" HttpClient.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System.Security.Cryptography.X509Certificates;
using Telbezo.Obnotro.Engine;
using Telbezo.Obnotro.Engine.A1;
using Telbezo.Obnotro.Engine.Ihe;
using Telbezo.Obnotro.Model;
using Telbezo.Obnotro.Services;

namespace Microsoft.Extensions.DependencyInjection
{
    public class A1Endpoints : IIheEndpoints
    {
        private readonly Obnotro.Ihe.A1.Settings _settings;

        public A1Endpoints(Settings settings)
        {
            // AsAsA1Settings builds a new object on every read, so this instance keeps one
            // snapshot taken at construction.
            _settings = settings.AsA1Settings;
        }

        public string Befunde => _settings.Befunde;

        public string Pdq => _settings.Pdq;

        public string Kbs => _settings.Kbs;

        public string EMed => _settings.EMed;

        public string EHealth => _settings.EHealth;

        public string PapGda => _settings.PapGda;

    }

    public static class A1EngineServiceCollectionExtensions
    {
        public static IServiceCollection AddA1(this IServiceCollection services, IConfiguration configuration, ILogger? logger)
        {
            if (logger != null)
                logger.LogInformation("Adding A1 Engine...");

            // Settings
            Settings config = new Settings();
            configuration.GetSection("ObnotroEndpoints:A1").Bind(config);
            if (logger != null)
                logger.LogDebug("ObnotroRolle: {role}: {value}", config.ObnotroRolle, (int)config.ObnotroRolle);

            // This same instance is injected into every provider and captured by the endpoint
            // factory below, so all of them share one configuration.
            services.AddSingleton(config);

            services.AddTransient<IConfigurationStatus, ConfigurationStatus>();
            // The SessionInfo argument is ignored, so every call returns a new A1Endpoints built
            // from the same config, whatever the session.
            services.AddTransient<Func<SessionInfo, IIheEndpoints>>(sp => (_) =>
            {
                return new A1Endpoints(config);
            });
            services.AddTransient<IObnotroAdaptor, IheObnotroAdaptor>();


            // AssertionProvider
            services.AddSingleton<IHcpAssertionProvider, CachedHcpAssertionProvider<HcpAssertionProvider>>();
            services.AddTransient<HcpAssertionProvider>();
            // Resolving through sp at call time, not at registration, yields a new transient
            // HcpAssertionProvider on each invocation; the other four providers follow the same
            // pattern.
            services.AddTransient<Func<HcpAssertionProvider>>(sp => () => sp.GetRequiredService<HcpAssertionProvider>());

            services.AddSingleton<IIdentityAssertionProvider, CachedIdentityAssertionProvider<IdentityAssertionProvider>>();
            services.AddTransient<IdentityAssertionProvider>();
            services.AddTransient<Func<IdentityAssertionProvider>>(sp => () => sp.GetRequiredService<IdentityAssertionProvider>());

            services.AddSingleton<IEImpfAssertionProvider, CachedEImpfAssertionProvider<EImpfAssertionProvider>>();
            services.AddTransient<EImpfAssertionProvider>();
            services.AddTransient<Func<EImpfAssertionProvider>>(sp => () => sp.GetRequiredService<EImpfAssertionProvider>());

            services.AddSingleton<IZpiPdqPersonProvider, CachedZpiPdqPersonProvider<ZpiPdqPersonProvider>>();
            services.AddTransient<ZpiPdqPersonProvider>();
            services.AddTransient<Func<ZpiPdqPersonProvider>>(sp => () => sp.GetRequiredService<ZpiPdqPersonProvider>());

            services.AddSingleton<ILocalPdqPersonProvider, CachedLocalPdqPersonProvider<LocalPdqPersonProvider>>();
            services.AddTransient<LocalPdqPersonProvider>();
            services.AddTransient<Func<LocalPdqPersonProvider>>(sp => () => sp.GetRequiredService<LocalPdqPersonProvider>());

            services.AddTransient<DocumentMetadataCache>();

            // IHttpClientFactory
            X509Certificate2? cert = config.Certificate.GetCertificate2(true);

            // The certificate is read once here, at registration. IHttpClientFactory may run this
            // handler factory again as it recycles handlers, and each new handler gets that same
            // certificate object; without one, the client connects with no client certificate.
            services
                .AddHttpClient("ihe")
                .ConfigurePrimaryHttpMessageHandler(() =>
                {
                    HttpClientHandler handler = new HttpClientHandler();
                    if (cert is not null)
                    {
                        handler.ClientCertificates.Add(cert);
                    }
                    return handler;
                });

            return services;
        }

    }
}
