using Microsoft.EntityFrameworkCore;

namespace Telbezo.Obnotro.Messagestore;

/// <summary>
/// The message store on SQL Server; tables and columns follow EF's naming of the sets below.
/// </summary>
public class DataContext : DbContext
{
    public DataContext(DbContextOptions<DataContext> options) : base(options)
    {
    }

    public DbSet<Message> Messages { get; set; } = null!;
    public DbSet<Patient> Patients { get; set; } = null!;
    public DbSet<User> Users { get; set; } = null!;
    public DbSet<MessageType> Types { get; set; } = null!;
    public DbSet<Application> Applications { get; set; } = null!;
    public DbSet<Facility> Facilities { get; set; } = null!;

    /// <summary>
    /// Builds fresh options on every call. The service registration builds its options once and
    /// reuses them for every context.
    /// </summary>
    public static DataContext Create(string connectionString, int? compatibilityLevel = null)
    {
        return new DataContext(CreateOptions(connectionString, compatibilityLevel));
    }

    /// <summary>
    /// Internal so the service registration can build the options once and share them between the
    /// scoped context and the factory.
    /// </summary>
    internal static DbContextOptions<DataContext> CreateOptions(string connectionString, int? compatibilityLevel)
    {
        return new DbContextOptionsBuilder<DataContext>()
            .UseSqlServer(connectionString, o =>
            {
                // Without a value, the SQL Server provider's default compatibility level applies.
                if (compatibilityLevel.HasValue)
                    o.UseCompatibilityLevel(compatibilityLevel.Value);
            })
            .Options;
    }
}
