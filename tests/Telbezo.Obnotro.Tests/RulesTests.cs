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
/// The checks the jobs rest on: login claims, residents in house, the message store's rules.
/// </summary>
[Collection("app")]
public class RulesTests(AppFixture app)
{
    [Fact]
    public async Task TokenCheckGivesTheNurseAndResident()
    {
        var handler = app.Factory.Services.GetRequiredService<ITokenHandler>();

        var claims = (await handler.Get(AppFixture.Token(2, 103, 4))).ToLookup(x => x.Type, x => x.Value);
        var unknown = await handler.Get("22222222-2222-2222-0104-000000000004");

        Assert.Equal(["2"], claims["pfleger_id"]);
        Assert.Equal(["103"], claims["patient_id"]);
        Assert.Equal(["4"], claims["use_case"]);
        Assert.Equal(["Gruber"], claims["family_name"]);
        Assert.Equal(["1.2.40.0.34.3.9.999"], claims["org_oid"]);
        Assert.Empty(unknown);
    }

    [Fact]
    public async Task ResidentsInHouseToday()
    {
        var settings = app.Factory.Services.GetRequiredService<TdSettings>();
        var provider = new TodaysPatientsInHouseProvider(settings.GetConnectionString("td45"), NullLogger.Instance);

        var inHouse = await provider.Resolve();
        var gone = await provider.GetPatient(new Id { Extension = "103" });

        Assert.Equal(["101", "102"], inHouse.Order());
        Assert.Equal(("Wagner", "3456021145", Gender.Male, new DateTime(1945, 11, 2)), (gone.FamilyName, gone.SocialSecurityNumber, gone.Gender, gone.Birthdate2));
    }

    [Fact]
    public void MigrateLeavesAnExistingStoreAndNeedsAConnectionString()
    {
        DbMigrateStrategy.Migrate(app.Configuration, NullLoggerFactory.Instance);

        var none = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string> { ["ConnectionStrings:Messagestore"] = "" }).Build();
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

        var confirmed = await service.Execute(new ConfirmPatientCommand { Patient = patient }.CreateContainer(session));
        var other = await service.Execute(new KbsCreateCommand { Patient = new PatientInfo(patient) { SocialSecurityNumber = "2342250738" } }.CreateContainer(session));

        Assert.True(confirmed.Success);
        Assert.Contains("Unstimmigkeiten bezüglich des Hash", other.ErrorText);
    }

    [Fact]
    public async Task MessagesNeedTheFacility()
    {
        var services = await app.Login(AppFixture.Token(1, 101, 1));
        var session = (await services.GetRequiredService<CQClient>().GetSessionInfo()).AsT0.Clone();
        session.SendingFacility = new Realm();

        var error = await Assert.ThrowsAsync<ArgumentException>(() => services.GetRequiredService<IdProvider>().GetIds(session, new KbsCreateCommand { Patient = new PatientInfo { Id = "101" } }));

        Assert.Equal("Facility Oid must be set", error.Message);
    }
}
