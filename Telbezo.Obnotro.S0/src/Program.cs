/*
 * Chooses one of three modes from the command-line arguments: "migrate" runs the database
 * migration and exits, "kbsend" runs KickKbsEndStrategy and exits, and otherwise the args go to
 * Run to start the web host. The two one-shot modes build their own configuration and Serilog
 * logger because they never go through the host. In host mode, ConfigureServices registers UI and
 * application services, cookie and JWT bearer authentication with two policies, and HTTP clients.
 * ConfigureApplication then orders the middleware, the path-mapped branches, the medication API
 * and the Razor components.
 */
using System;
using System.Net.Security;
using FluentValidation;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.HttpOverrides;
using Microsoft.FluentUI.AspNetCore.Components;
using Serilog;
using Serilog.Extensions.Logging;
using Telbezo.Obnotro;
using Telbezo.Obnotro.DataProviders;
using Telbezo.Obnotro.Messages;
using Telbezo.Obnotro.Model;
using Telbezo.Obnotro.S0;
using Telbezo.Obnotro.S0.Services;
using Telbezo.Obnotro.Services;
using Telbezo.Utils.Web;
using Telbezo.Utils.Web.Middlewares;
using Task = System.Threading.Tasks.Task;

internal class Program : ProgramBase
{
    public static async Task Main(string[] args)
    {
        // Matching ignores case under the current culture, and "migrate" is checked first, so when
        // both arguments are given only the migration runs.
        bool migrate =
            (args != null)
            && args.Where(x => x.Equals("migrate", StringComparison.CurrentCultureIgnoreCase))
                .Any();
        if (migrate)
        {
            Migrate();
            return;
        }

        bool kbsend =
            (args != null)
            && args.Where(x => x.Equals("kbsend", StringComparison.CurrentCultureIgnoreCase)).Any();
        if (kbsend)
        {
            await KbsEnd();
            return;
        }

        new Program().Run(args);
    }

    private static async Task KbsEnd()
    {
        // Sources are layered: appsettings.json, then the environment file
        // (appsettings.Production.json when ASPNETCORE_ENVIRONMENT is unset), then environment
        // variables, each later source overriding earlier keys; both files may be absent.
        var builder = new ConfigurationBuilder()
            .SetBasePath(Directory.GetCurrentDirectory())
            .AddJsonFile("appsettings.json", optional: true)
            .AddJsonFile(
                $"appsettings.{Environment.GetEnvironmentVariable("ASPNETCORE_ENVIRONMENT") ?? "Production"}.json",
                optional: true
            )
            .AddEnvironmentVariables();
        var configuration = builder.Build();

        Log.Logger = new LoggerConfiguration()
            .ReadFrom.Configuration(configuration)
            .CreateLogger();

        // Exceptions from Kick are logged and not propagated, so Main returns normally even when
        // the strategy fails.
        var strategy = new KickKbsEndStrategy();
        try
        {
            await strategy.Kick(configuration);
        }
        catch (Exception ex)
        {
            Log.Logger.Error(ex, "KickKbsEndStrategy.Kick failed: " + ex.Message);
        }
    }

    /// <summary>
    /// Builds the same layered configuration as KbsEnd but has no catch, so a migration exception
    /// propagates out of Main.
    /// </summary>
    private static void Migrate()
    {
        var builder = new ConfigurationBuilder()
            .SetBasePath(Directory.GetCurrentDirectory())
            .AddJsonFile("appsettings.json", optional: true)
            .AddJsonFile(
                $"appsettings.{Environment.GetEnvironmentVariable("ASPNETCORE_ENVIRONMENT") ?? "Production"}.json",
                optional: true
            )
            .AddEnvironmentVariables();
        var configuration = builder.Build();

        Log.Logger = new LoggerConfiguration()
            .ReadFrom.Configuration(configuration)
            .CreateLogger();

        // The factory is disposed as soon as Migrate returns, after DbMigrateStrategy has finished
        // with it.
        using var loggerFactory = new SerilogLoggerFactory();
        DbMigrateStrategy.Migrate(configuration, loggerFactory);
    }

    public override void ConfigureServices(
        IServiceCollection services,
        IConfiguration configuration
    )
    {
        // Wraps the static Log.Logger so ConfigureObnotroServices can log during registration,
        // before the container exists.
        var loggerFactory = new SerilogLoggerFactory(Log.Logger);
        var logger = loggerFactory.CreateLogger<Program>();

        base.ConfigureServices(services, configuration);
        services.AddFluentUIComponents();

        services.AddHttpContextAccessor();

        services.ConfigureObnotroServices(configuration, logger);
        services.AddTelbezoObnotroApp();

        services.Configure<ForwardedHeadersOptions>(options =>
        {
            options.ForwardedHeaders =
                ForwardedHeaders.XForwardedFor | ForwardedHeaders.XForwardedProto;
        });

        services.AddRazorComponents().AddInteractiveServerComponents();

        services.AddRouting();

        // Either value is null when its key is missing from configuration.
        var idSrv = configuration.GetValue<string>("IdSrv:Endpoint");
        var path = configuration.GetValue<string>("Hosting:VirtualPath");

        // "Cookies" is the default scheme; the Bearer scheme is used only where a policy names it,
        // as "apiauth" does.
        services
            .AddAuthentication("Cookies")
            .AddCookie(o =>
            {
                o.Cookie.Path = path;
            })
            .AddJwtBearer(
                "Bearer",
                options =>
                {
                    options.Authority = idSrv;

                    // Claim types stay as they appear in the token instead of being remapped to
                    // the long ClaimTypes URIs.
                    options.MapInboundClaims = false;

                    // Only tokens issued for the "elgaapi" audience are accepted.
                    options.Audience = "elgaapi";
                }
            );

        // Each policy requires an authenticated user under exactly one scheme: cookies for the
        // Blazor UI, bearer tokens for the API.
        services
            .AddAuthorizationBuilder()
            .AddPolicy(
                "cookieblazorauth",
                policy =>
                {
                    policy.AuthenticationSchemes.Add("Cookies");
                    policy.RequireAuthenticatedUser();
                }
            )
            .AddPolicy(
                "apiauth",
                policy =>
                {
                    policy.AuthenticationSchemes.Add("Bearer");
                    policy.RequireAuthenticatedUser();
                }
            );

        services.AddCascadingAuthenticationState();

        services.AddTransient<IFeatureLogger, FeatureLogger>();

        // Registers the default client factory plus a named "localhost" client with its own
        // primary handler.
        services
            .AddHttpClient()
            .AddHttpClient("localhost")
            .ConfigurePrimaryHttpMessageHandler(() =>
            {
                return new HttpClientHandler
                {
                    ServerCertificateCustomValidationCallback = (
                        request,
                        certificate,
                        chain,
                        errors
                    ) =>
                    {
                        return errors == SslPolicyErrors.None || request.RequestUri?.IsLoopback == true;
                    }
                };
            });
    }

    public override void ConfigureApplication(
        WebApplication app,
        IConfiguration configuration,
        IServiceProvider services
    )
    {
        base.ConfigureApplication(app, configuration, services);
        // Routing precedes authentication and authorization so that endpoint metadata such as
        // RequireAuthorization("apiauth") is known when policies are evaluated.
        app.UseRouting();

        app.UseStaticFiles();
        app.UseAntiforgery();
        app.UseAuthentication();
        app.UseAuthorization();

        // Sits after authorization, so it runs for every request that reaches the branches and
        // endpoints below.
        app.UseMiddleware<RestartOnIdleMiddleware>();

        // Each Map branches on the path prefix: requests under /login, /documents or /documentspdf
        // are handled by their middleware and never reach the endpoints mapped later.
        app.Map(
            "/login",
            (c) =>
            {
                c.UseMiddleware<LoginMiddleware>();
            }
        );
        app.Map(
            "/documents",
            (e) =>
            {
                e.UseMiddleware<DocumentsMiddleware>();
            }
        );
        app.Map(
            "/documentspdf",
            (m) =>
            {
                m.UseMiddleware<DocumentsPdfMiddleware>();
            }
        );

        // Endpoint routes and Razor components come last, so they serve any request that did not
        // match one of the branches.
        app.MapMedicationsEndpoints();

        app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
    }
}
