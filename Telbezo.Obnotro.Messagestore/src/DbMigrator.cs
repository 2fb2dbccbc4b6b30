using Microsoft.Extensions.Logging;

namespace Telbezo.Obnotro.Messagestore;

/// <summary>
/// Creates the message-store database and its tables when they do not exist yet; an existing
/// store is left as it is.
/// </summary>
public class DbMigrator
{
    private readonly DataContext context;
    private readonly ILogger<DbMigrator> logger;

    public DbMigrator(DataContext context, ILogger<DbMigrator> logger)
    {
        this.context = context;
        this.logger = logger;
    }

    public void ApplyMigrations()
    {
        var created = context.Database.EnsureCreated();
        logger.LogInformation(created ? "Message store created" : "Message store is up to date");
    }
}
