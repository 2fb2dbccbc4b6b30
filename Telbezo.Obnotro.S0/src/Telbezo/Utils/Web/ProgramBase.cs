using Serilog;

namespace Telbezo.Utils.Web;

/// <summary>
/// Builds and runs the web host: Serilog from configuration, then the services and the request
/// pipeline of the derived program.
/// </summary>
public abstract class ProgramBase
{
    /// <summary>
    /// Blocks until the host stops.
    /// </summary>
    public void Run(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);

        // Serves the packages' static files (_content, _framework) from the build output in every
        // environment, not only in Development.
        builder.WebHost.UseStaticWebAssets();

        Log.Logger = new LoggerConfiguration()
            .ReadFrom.Configuration(builder.Configuration)
            .CreateLogger();
        builder.Services.AddSerilog();

        ConfigureServices(builder.Services, builder.Configuration);

        var app = builder.Build();
        ConfigureApplication(app, app.Configuration, app.Services);
        app.Run();
    }

    public virtual void ConfigureServices(IServiceCollection services, IConfiguration configuration)
    {
    }

    /// <summary>
    /// Runs first in the pipeline: the virtual path (Hosting:VirtualPath) becomes the path base,
    /// and the forwarded headers of a reverse proxy are applied.
    /// </summary>
    public virtual void ConfigureApplication(WebApplication app, IConfiguration configuration, IServiceProvider services)
    {
        var virtualPath = configuration.GetValue<string>("Hosting:VirtualPath");
        if (!string.IsNullOrEmpty(virtualPath))
        {
            app.UsePathBase(virtualPath);
        }

        app.UseForwardedHeaders();
    }
}
