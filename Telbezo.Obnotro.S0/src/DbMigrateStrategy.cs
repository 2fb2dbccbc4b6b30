/*
 * Reads the message-store connection string from configuration, opens a DataContext on it and
 * passes it to DbMigrator to apply migrations, disposing the context afterwards. A missing or
 * empty connection string is logged and thrown as an exception before any database work.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

using Serilog;

using Telbezo.Obnotro.DataProviders;
using Telbezo.Obnotro.Messagestore;

namespace Telbezo.Obnotro.S0;

public class DbMigrateStrategy
{
    public static void Migrate(IConfiguration config, ILoggerFactory loggerFactory)
    {
        var logger = loggerFactory.CreateLogger<DbMigrator>();
        logger.LogInformation("Migrating Database");
        var constr = config.GetConnectionString(TdSettings.CsNametdMessageStore);
        if (string.IsNullOrEmpty(constr))
        {
            var msg = "No ConnectionString provided.";
            logger.LogError(msg);
            throw new Exception(msg);
        }
        using (DataContext context = DataContext.Create(constr))
        {
            DbMigrator dbMigrator = new DbMigrator(context, logger);
            dbMigrator.ApplyMigrations();
        }
    }
}
