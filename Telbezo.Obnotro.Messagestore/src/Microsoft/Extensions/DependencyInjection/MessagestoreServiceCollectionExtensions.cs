using Telbezo.Obnotro;
using Telbezo.Obnotro.Messagestore;

namespace Microsoft.Extensions.DependencyInjection;

public static class MessagestoreServiceCollectionExtensions
{
    /// <summary>
    /// Registers the message store on SQL Server: the DataContext (scoped) and its factory, the
    /// shared IdCache, IdProvider and the IMessageRepository.
    /// </summary>
    public static IServiceCollection AddSqlServerMessageRepository(this IServiceCollection services, string connectionString, int? compatibilityLevel)
    {
        var options = DataContext.CreateOptions(connectionString, compatibilityLevel);
        services.AddScoped(_ => new DataContext(options));
        services.AddTransient<Func<DataContext>>(_ => () => new DataContext(options));
        services.AddSingleton<IdCache>();
        services.AddScoped<IdProvider>();
        services.AddScoped<IMessageRepository, Repository>();
        return services;
    }
}
