/*
 * Checks the rules the jobs rely on: the migrate job, the hash check for a confirmed patient, the
 * required facility OID and separate patient ids per sending application. Each test logs in
 * through the shared fixture. Where a session must be altered or commands built by hand, it
 * resolves CQService or IdProvider directly from the session's services.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Telbezo.Obnotro.DataProviders;
using Telbezo.Obnotro.Messages;
using Telbezo.Obnotro.Messagestore;
using Telbezo.Obnotro.Model;
using Telbezo.Obnotro.S0;
using Telbezo.Obnotro.S0.Services;

namespace Telbezo.Obnotro.Tests;

/// <summary>
/// The checks the jobs rest on: the migrate job and the message store's rules.
/// </summary>
[Collection("app")]
public class RulesTests(AppFixture app)
{
    [Fact]
    public async Task MigrateLeavesAnExistingStoreAndNeedsAConnectionString()
    {
        var client = (await app.Login(AppFixture.Token(2, 103, 2))).GetRequiredService<CQClient>();
        Assert.True((await client.Execute<ConfirmPatientCommand>()).AsT0);

        // "migrate" as Program.Main runs it, with the store's connection string from the environment.
        typeof(App).Assembly.EntryPoint.Invoke(null, [new[] { "migrate" }]);

        var confirmations = await client.Query<GetLogsQuery, CQLogEntry[]>(q => q.Case = GetLogsQueryCase.PatientConfirmation);
        Assert.Contains(confirmations.AsT0, x => x.Event.EntryCase == CQContainer.EntryOneofCase.ConfirmPatient);

        var none = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string> { ["ConnectionStrings:Messagestore"] = "" }).Build();
        // With an empty connection string, Migrate throws, and the test checks its message.
        var error = Assert.Throws<Exception>(() => DbMigrateStrategy.Migrate(none, NullLoggerFactory.Instance));
        Assert.Equal("No ConnectionString provided.", error.Message);
    }

    [Fact]
    public async Task ADifferentSocialSecurityNumberForAConfirmedPatientIsRefused()
    {
        var services = await app.Login(AppFixture.Token(1, 101, 1));
        var session = (await services.GetRequiredService<CQClient>().GetSessionInfo()).AsT0;
        var service = services.GetRequiredService<CQService>();
        var patient = new PatientInfo { Id = "501", FamilyName = "Maier", GivenName = "Josef", SocialSecurityNumber = "1239120340" };

        // CreateContainer wraps each command with the session for CQService. The second command
        // reuses id 501 with another social security number and must be refused for the hash
        // mismatch.
        var confirmed = await service.Execute(new ConfirmPatientCommand { Patient = patient }.CreateContainer(session));
        var other = await service.Execute(new KbsCreateCommand { Patient = new PatientInfo(patient) { SocialSecurityNumber = "2342250738" } }.CreateContainer(session));

        Assert.True(confirmed.Success);
        Assert.Contains("Unstimmigkeiten bezüglich des Hash", other.ErrorText);
    }

    [Fact]
    public async Task MessagesNeedTheFacility()
    {
        var services = await app.Login(AppFixture.Token(1, 101, 1));
        // Clone keeps the login's session unchanged while the copy gets an empty Realm as its
        // facility.
        var session = (await services.GetRequiredService<CQClient>().GetSessionInfo()).AsT0.Clone();
        session.SendingFacility = new Realm();

        var error = await Assert.ThrowsAsync<ArgumentException>(() => services.GetRequiredService<IdProvider>().GetIds(session, new KbsCreateCommand { Patient = new PatientInfo { Id = "101" } }));

        Assert.Equal("Facility Oid must be set", error.Message);
    }

    [Fact]
    public async Task APatientIdIsKeptApartPerSendingApplication()
    {
        var services = await app.Login(AppFixture.Token(1, 101, 1));
        var session = (await services.GetRequiredService<CQClient>().GetSessionInfo()).AsT0;
        // The copy differs from the session only in its sending application. The same patient id
        // 601 under both applications must yield different Item5 values.
        var other = new SessionInfo(session) { SendingApplication = new Realm { Name = "Other", Oid = "1.2.40.0.34.99.1" } };
        var ids = services.GetRequiredService<IdProvider>();

        var first = await ids.GetIds(session, new KbsCreateCommand { Patient = new PatientInfo { Id = "601" } });
        var second = await ids.GetIds(other, new KbsCreateCommand { Patient = new PatientInfo { Id = "601" } });

        Assert.NotEqual(first.Item5, second.Item5);
    }
}
