/*
 * Ends stale Kbs records. For a facility it finds patients whose Kbs status is Created but who are
 * not in that facility's in-house list for today. It sends each of them a KbsEnd command through
 * the command engine under a system session. As a hosted service it runs once for every tenant at
 * host start, and Kick can also be called directly per facility. A failed command is logged and
 * the loop continues.
 */
using Microsoft.EntityFrameworkCore.Metadata.Conventions;

using Serilog;

using Telbezo.Obnotro.DataProviders;
using Telbezo.Obnotro.Messages;
using Telbezo.Obnotro.Model;
using Telbezo.Obnotro.S0.Services;
using Telbezo.Obnotro.Services;

namespace Telbezo.Obnotro.S0;
public class KbsTerminator : IHostedService
{
    private readonly ILogger<KbsTerminator> _logger;
    private readonly IServiceScopeFactory _scopeFactory;
    private readonly Realm _application;
    private readonly List<TenantConfig> _tenants;
    private readonly Td45ConnectionStringProvider _td45ConnectionStringProvider;

    public KbsTerminator(IServiceScopeFactory scopeFactory,
                         Td45ConnectionStringProvider td45ConnectionStringProvider,
                         TdSettings settings,
                         ILogger<KbsTerminator> logger)
    {
        _scopeFactory = scopeFactory;
        _td45ConnectionStringProvider = td45ConnectionStringProvider;
        _application = settings.Application;
        _tenants = settings.Tenants;
        _logger = logger;
    }

    /// <summary>
    /// Services come from a new async scope that is disposed when Kick returns, so the engine and
    /// provider must not be kept beyond this call.
    /// </summary>
    public async Task Kick(Realm facility)
    {
        await using var asyncScope = _scopeFactory.CreateAsyncScope();
        var engine = asyncScope.ServiceProvider.GetRequiredService<ICQServiceEngine>();
        IKbsInfoProvider kbsInfoProvider = asyncScope.ServiceProvider.GetRequiredService<IKbsInfoProvider>();

        // A user with id "0" and family name "System" marks the commands as system-issued; each
        // call gets a new session id.
        var user = new UserInfo() { Id = "0", FamilyName = "System" };
        var systemSession = new SessionInfo()
        {
            SendingApplication = _application,
            SendingFacility = facility,
            SessionId = Guid.NewGuid().ToString(),
            User = user
        };

        // The connection string is chosen per facility, so the in-house list comes from that
        // facility's database.
        var connectionString = _td45ConnectionStringProvider.Get(facility);
        TodaysPatientsInHouseProvider todaysPatientInHouseProvider = new TodaysPatientsInHouseProvider(connectionString, _logger);

        {
            var patientsWithKbsCreated = await kbsInfoProvider.GetPatientsOfStatus(
                systemSession,
                KbsStatus.Created
            );
            var patientsInHouse = await todaysPatientInHouseProvider.Resolve();
            // Each record's Extension is checked against the in-house list; for example, Created
            // records with Extensions 7 and 9 where only 9 is in house leave just 7.
            var seniorsWithStaleKbs = patientsWithKbsCreated
                .Where(x => !patientsInHouse.Contains(x.Extension))
                .ToArray();

            foreach (var seniorId in seniorsWithStaleKbs)
            {
                // The patient may be null; the command is still sent, and the log then shows an
                // empty id.
                PatientInfo? patient = await todaysPatientInHouseProvider.GetPatient(seniorId);

                var query = new CQContainer
                {
                    KbsEnd = new KbsEndCommand { Patient = patient },
                    Session = systemSession,
                };

                _logger.LogInformation("sending KbsEndCommand: {id} ({name})", patient?.Id, systemSession.SendingFacility.Name);
                CQResultContainer result = await engine.Execute(query);
                if (!result.Success)
                {
                    _logger.LogError("KbsEnd failed: {msg}", result.ErrorText);
                }
            }
        };
    }

    /// <summary>
    /// Tenants are handled one after another and each is awaited, so host startup waits for all of
    /// them, and an exception in one stops the remaining tenants.
    /// </summary>
    public async Task StartAsync(CancellationToken cancellationToken)
    {
        foreach (var tenant in _tenants)
        {
            _logger.LogDebug("KbsEnd: {tenant}", tenant.Facility.Name);
            await Kick(tenant.Facility);
        }
    }

    public Task StopAsync(CancellationToken cancellationToken)
    {
        return Task.CompletedTask;
    }
}
