using System.Security.Claims;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Telbezo.Obnotro.S0;
using Telbezo.Obnotro.S0.Services;

namespace Telbezo.Obnotro.Tests;

/// <summary>
/// The web app in-process against the running stand-ins (SQL Server on 127.0.0.1:14330, the outside
/// services on 127.0.0.1:5080), with a message store of its own created by the migrate job.
/// </summary>
public sealed class AppFixture : IAsyncLifetime
{
    public static readonly string Root = FindRoot();

    public IConfiguration Configuration { get; }

    public WebApplicationFactory<App> Factory { get; private set; }

    public AppFixture()
    {
        var settings = new Dictionary<string, string>
        {
            ["ConnectionStrings:Messagestore"] = $"Server=127.0.0.1,14330;Initial Catalog=Messagestore_{DateTime.UtcNow:yyyyMMddHHmmss}_{Environment.ProcessId};User Id=sa;Password=sa;Encrypt=False;TrustServerCertificate=True",
            ["ObnotroEndpoints:Active"] = "demo",
            ["ObnotroEndpoints:Demo:DocumentPath"] = Path.Combine(Root, "Telbezo.Obnotro.S0", "demo", "documents"),
            ["ObnotroEndpoints:Demo:MedicationPath"] = Path.Combine(Root, "Telbezo.Obnotro.S0", "demo", "medications"),
        };
        // The program reads its settings while it builds the host, so they are handed on as
        // environment variables, which it reads like appsettings.json.
        foreach (var (key, value) in settings)
            Environment.SetEnvironmentVariable(key.Replace(":", "__"), value);

        Configuration = new ConfigurationBuilder()
            .AddJsonFile(Path.Combine(Root, "Telbezo.Obnotro.S0", "appsettings.json"))
            .AddInMemoryCollection(settings)
            .Build();
    }

    public Task InitializeAsync()
    {
        DbMigrateStrategy.Migrate(Configuration, NullLoggerFactory.Instance);
        Factory = new WebApplicationFactory<App>();
        return Task.CompletedTask;
    }

    public async Task DisposeAsync() => await Factory.DisposeAsync();

    /// <summary>
    /// Logs in with the token as LoginMiddleware does and returns the CQClient of that user's
    /// session, as a page gets it.
    /// </summary>
    public Task<IServiceProvider> Login(string token) => Login(Factory, token);

    public static async Task<IServiceProvider> Login(WebApplicationFactory<App> factory, string token)
    {
        var scope = factory.Services.CreateAsyncScope();
        var claims = await scope.ServiceProvider.GetRequiredService<ITokenHandler>().Get(token);
        Assert.NotEmpty(claims);
        var state = Task.FromResult(new AuthenticationState(new ClaimsPrincipal(new ClaimsIdentity(claims, "auth"))));
        ((IHostEnvironmentAuthenticationStateProvider)scope.ServiceProvider.GetRequiredService<AuthenticationStateProvider>()).SetAuthenticationState(state);
        return scope.ServiceProvider;
    }

    /// <summary>
    /// The sample token of nurse 1 or 2 for resident 101, 102 or 103 and a use case.
    /// </summary>
    public static string Token(int nurse, int resident, int useCase)
        => $"{new string((char)('0' + nurse), 8)}-{new string((char)('0' + nurse), 4)}-{new string((char)('0' + nurse), 4)}-0{resident}-00000000000{useCase}";

    private static string FindRoot()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "Program.sln")))
            dir = dir.Parent;
        return dir.FullName;
    }
}

[CollectionDefinition("app")]
public class AppCollection : ICollectionFixture<AppFixture>
{
}
