using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

using Telbezo.Obnotro;
using Telbezo.Obnotro.DataProviders;
using Telbezo.Obnotro.Engine;
using Telbezo.Obnotro.Engine.Elverio;
using Telbezo.Obnotro.Engine.A1;
using Telbezo.Obnotro.Engine.Svc;
using Telbezo.Obnotro.Messagestore;
using Telbezo.Obnotro.S0;
using Telbezo.Obnotro.S0.Services;
using Telbezo.Obnotro.Services;
using Telbezo.Obnotro.Xslt;

namespace Microsoft.Extensions.DependencyInjection;
/// <summary>
/// Registration entry points for the OBNOTRO client; ConfigureObnotroServices must run before anything
/// resolves IObnotroAdaptor, since only the engine switch registers it.
/// </summary>
public static class TelbezoObnotroExtentions {

  /// <summary>
  /// Konfiguriert Services für OBNOTRO zur Bearbeitung von CDAs.
  /// </summary>
  internal static void ConfigureObnotroServices(this IServiceCollection services, IConfiguration configuration, ILogger? logger = null) {
    if (logger is not null) logger.LogDebug("ConfigureObnotroServices");

    // Settings are bound once here and shared as a single instance; token handlers and the
    // connection string provider capture this same object.
    var tdSettings = new TdSettings();
    configuration.Bind(tdSettings);
    services.AddSingleton(tdSettings);

    var demoActive = configuration.GetValue<bool>("DemoProvider:Active");
    if (!demoActive) {
      services.AddSingleton<ITokenHandler>(sp => new Td45TokenHandler(tdSettings, sp.GetRequiredService<ILogger<Td45TokenHandler>>()));
    } else {
      // Demo handler indexes the td45 connection string directly, so a missing entry fails when
      // the handler is first resolved, not at startup.
      services.AddSingleton<ITokenHandler>(sp => new DemoTokenHandler(tdSettings.ConnectionStrings[TdSettings.CsNametd45], tdSettings, sp.GetService<ILogger<DemoTokenHandler>>(), configuration));
    }

    services.AddTransient(c => new Td45ConnectionStringProvider(tdSettings));
    services.AddMemoryCache();

    // Obnotro-Adaptor:
    services.AddTransient<Func<IObnotroAdaptor>>(sp => () => sp.GetRequiredService<IObnotroAdaptor>());

    services.AddScoped<ICQServiceEngine, CQServiceEngine>();

    services.AddSingleton<Stylesheets>();

    services.AddTransient<DocumentTransformer>();

    // CDA PDF renderer; the base path is resolved once at startup.
    // Resolution order: CDA2PDF:BasePath (user override) -> auto-discovery from AppContext.BaseDirectory.
    var cda2pdfBasePath = configuration.GetValue<string>("CDA2PDF:BasePath");
    if (string.IsNullOrEmpty(cda2pdfBasePath)) {
      // With no override, the search starts one level above the app directory; Parent is null at a
      // filesystem root.
      cda2pdfBasePath = new DirectoryInfo(AppContext.BaseDirectory).Parent?.FullName;
    }
    // Runs eagerly at registration, so every renderer receives the same resolved path.
    cda2pdfBasePath = DocumentPdfRenderer.FindBasePath(cda2pdfBasePath);
    services.AddTransient(c => new DocumentPdfRenderer(cda2pdfBasePath));

    services.AddScoped<IKbsInfoProvider, KbsInfoFromMessagestoreProvider>();

    var sqlContability = configuration.GetValue<int?>("SqlServerContability");
    services.AddSqlServerMessageRepository(tdSettings.ConnectionStrings[TdSettings.CsNametdMessageStore], sqlContability);

    var engineKey = configuration.GetValue<string>("ObnotroEndpoints:Active");
    // Without an explicit engine, an ElverioMiddleware address selects "elverio", otherwise "svc".
    if (string.IsNullOrEmpty(engineKey)){
      var mt = configuration.GetValue<string>("ElverioMiddleware:Address");
      var hasElverioMt = !string.IsNullOrEmpty(mt);
      engineKey = hasElverioMt ? "elverio" : "svc";
    }

    // Matching is case-insensitive; "Elverio" and "ELVERIO" both select the elverio engine.
    switch (engineKey.ToLower()) {
      case "elverio":
        services.AddElverio(configuration, logger);
        break;
      case "svc":
        services.AddSvc(configuration, logger);
        break;
      case "a1":
        services.AddA1(configuration, logger);
        break;
      case "demo":
        services.AddTransient<IObnotroAdaptor>(sp => new MockObnotroAdaptor(sp.GetService<ILogger<MockObnotroAdaptor>>(), configuration, sp.GetService<DocumentTransformer>()));
        services.AddTransient<IConfigurationStatus, MockConfigurationStatus>();
        break;
      default:
        // Unknown keys fall back to the mock adaptor so the app still starts; only the error log
        // reveals it.
        services.AddTransient<IObnotroAdaptor, MockObnotroAdaptor>();
        services.AddTransient<IConfigurationStatus, MockConfigurationStatus>();
        if (logger is not null) logger.LogError("endpointconfiguration is missing!");
        break;
    }

    if (logger is not null) logger.LogDebug("ConfigureObnotroServices done");
  }

  /// <summary>
  /// Add all Services specific to TelbezoObnotro Blazor component.
  /// </summary>
  public static void AddTelbezoObnotroApp(this IServiceCollection services) {
    services.AddTransient<CQService>();

    services.AddScoped<CQClient>();

    // Service for sending TransferNotes to TD4.5
    services.AddScoped<TransferNoteService>();

    services.AddTransient<PatientInfoProvider>();
    services.AddScoped<SessionInfoProvider>();

    services.AddSingleton<AccountEventService>();

    services.AddHttpClient();
  }
}
