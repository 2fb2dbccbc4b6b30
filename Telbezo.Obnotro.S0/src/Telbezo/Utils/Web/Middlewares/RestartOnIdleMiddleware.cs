namespace Telbezo.Utils.Web.Middlewares;

/// <summary>
/// Stops the application once no request has been running for the time set in
/// Hosting:RestartOnIdle (e.g. "08:00:00"), so that the hosting service starts it afresh. Without
/// that setting it only passes requests on.
/// </summary>
public class RestartOnIdleMiddleware
{
    private readonly RequestDelegate next;
    private readonly TimeSpan? idle;
    private readonly Timer timer;
    private int running;
    private long lastRequest = DateTime.UtcNow.Ticks;

    public RestartOnIdleMiddleware(RequestDelegate next, IConfiguration configuration, IHostApplicationLifetime lifetime, ILogger<RestartOnIdleMiddleware> logger)
    {
        this.next = next;
        idle = configuration.GetValue<TimeSpan?>("Hosting:RestartOnIdle");
        if (idle > TimeSpan.Zero)
        {
            var period = TimeSpan.FromTicks(Math.Min(idle.Value.Ticks, TimeSpan.FromMinutes(1).Ticks));
            timer = new Timer(_ =>
            {
                if (Volatile.Read(ref running) == 0 && DateTime.UtcNow - new DateTime(Interlocked.Read(ref lastRequest)) >= idle)
                {
                    logger.LogInformation("Idle for {idle}, stopping for a restart", idle);
                    timer.Dispose();
                    lifetime.StopApplication();
                }
            }, null, period, period);
        }
    }

    public async Task InvokeAsync(HttpContext context)
    {
        Interlocked.Increment(ref running);
        try
        {
            await next(context);
        }
        finally
        {
            Interlocked.Exchange(ref lastRequest, DateTime.UtcNow.Ticks);
            Interlocked.Decrement(ref running);
        }
    }
}
