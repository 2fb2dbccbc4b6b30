/*
 * Runs patient confirmation and the Kbs commands through CQClient as the pages would, with the
 * demo engine. Each test logs in its own nurse, resident and use case, so they work on separate
 * sessions. The first test walks a Kbs through Created, Ended and Canceled and then checks the
 * logged order. The others check the write opt-out and the texts with which confirmation refuses
 * differing master data.
 */
using Microsoft.Extensions.DependencyInjection;
using Telbezo.Obnotro.Messages;
using Telbezo.Obnotro.Model;
using Telbezo.Obnotro.S0.Services;

namespace Telbezo.Obnotro.Tests;

/// <summary>
/// /findpatient and /kbs as the pages drive them, through CQClient with the demo engine.
/// </summary>
[Collection("app")]
public class KbsTests(AppFixture app)
{
    [Fact]
    public async Task ConfirmThenCreateAndEndAContactConfirmation()
    {
        var client = (await app.Login(AppFixture.Token(1, 102, 1))).GetRequiredService<CQClient>();

        // Before ConfirmPatientCommand runs, KbsCreate is refused, and the not-verified text comes
        // back in AsT1.
        var early = await client.Execute<KbsCreateCommand>();
        Assert.Contains("noch nicht verifiziert", early.AsT1.Text);

        // "Stammdaten jetzt bestätigen" on /findpatient
        var patient = (await client.GetPatientInfo()).AsT0;
        Assert.Equal("Steiner", patient.FamilyName);
        Assert.True((await client.Execute<ConfirmPatientCommand>()).AsT0);
        var confirmations = await client.Query<GetLogsQuery, CQLogEntry[]>(q => q.Case = GetLogsQueryCase.PatientConfirmation);
        Assert.Contains(confirmations.AsT0, x => x.Event.EntryCase == CQContainer.EntryOneofCase.ConfirmPatient && x.Result.Success);

        Assert.True((await client.Execute<KbsCreateCommand>()).AsT0);
        Assert.Equal(KbsStatus.Created, (await client.Query<GetKbsInfoQuery, KbsInfo>()).AsT0.Status);

        Assert.True((await client.Execute<KbsEndCommand>()).AsT0);
        Assert.Equal(KbsStatus.Ended, (await client.Query<GetKbsInfoQuery, KbsInfo>()).AsT0.Status);

        // A second KbsEnd on an Ended Kbs is refused, and the text names the current status and
        // the command.
        var refused = await client.Execute<KbsEndCommand>();
        Assert.Equal("Nicht zulässig: Ended <--> KbsEnd", refused.AsT1.Text);

        // Cancel is still accepted after Ended.
        Assert.True((await client.Execute<KbsCancelCommand>()).AsT0);
        Assert.Equal(KbsStatus.Canceled, (await client.Query<GetKbsInfoQuery, KbsInfo>()).AsT0.Status);

        var log = await client.Query<GetLogsQuery, CQLogEntry[]>(q => q.IncludeFailed = true);
        Assert.Equal(
            [CQContainer.EntryOneofCase.ConfirmPatient, CQContainer.EntryOneofCase.KbsCreate, CQContainer.EntryOneofCase.KbsEnd, CQContainer.EntryOneofCase.KbsCancel],
            log.AsT0.Select(x => x.Event.EntryCase).Where(x => x != CQContainer.EntryOneofCase.GetKbsInfo).Reverse());
    }

    [Fact]
    public async Task OptOutAndWriteOptOut()
    {
        var client = (await app.Login(AppFixture.Token(2, 103, 1))).GetRequiredService<CQClient>();

        Assert.True((await client.Execute<WriteOptOutCommand>()).AsT0);
        Assert.True((await client.Query<GetKbsInfoQuery, KbsInfo>()).AsT0.WriteOptOut);
    }

    [Theory]
    [InlineData("Maier", "1239120340", "Stammdaten stimmen nicht überein!")]
    [InlineData("Wagner", "3455021145", "Die Versicherungsnummer ist ungültig!")]
    [InlineData("Wagner", "", "Es wurde keine Versicherungsnummer angegeben!")]
    public async Task ConfirmationRefusesDifferingMasterData(string familyName, string ssn, string message)
    {
        var client = (await app.Login(AppFixture.Token(2, 103, 2))).GetRequiredService<CQClient>();
        var patient = (await client.GetPatientInfo()).AsT0;
        // The fetched PatientInfo is edited in place before ConfirmPatientCommand runs, and each
        // case expects its own refusal text in AsT1: a differing name, a rejected number, or none
        // given.
        patient.FamilyName = familyName;
        patient.SocialSecurityNumber = ssn;

        var result = await client.Execute<ConfirmPatientCommand>();

        Assert.Equal(message, result.AsT1.Text);
    }
}
