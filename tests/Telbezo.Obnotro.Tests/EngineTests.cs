/*
 * Runs the a1, svc and elverio engines against the outside services through the IObnotroAdaptor
 * that the program registers, each chosen by overriding ObnotroEndpoints:Active. Engine builds a
 * host for the named engine and logs in nurse 1 for the given resident with use case 1. It returns
 * the adaptor together with the session and patient that CQClient reports for that login. The
 * tests then call the adaptor directly for patient lookup, documents, medication, Kbs create and
 * end, opt-out status and an unknown patient.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Telbezo.Obnotro.Model;
using Telbezo.Obnotro.S0.Services;
using Telbezo.Obnotro.Services;

namespace Telbezo.Obnotro.Tests;

/// <summary>
/// The svc, a1 and elverio engines as the program registers them, against the outside-services
/// stand-in.
/// </summary>
[Collection("app")]
public class EngineTests(AppFixture app)
{
    private async Task<(IObnotroAdaptor adaptor, SessionInfo session, PatientInfo patient)> Engine(string engine, int resident)
    {
        var factory = app.Factory.WithWebHostBuilder(b => b.UseSetting("ObnotroEndpoints:Active", engine));
        // Login accepts a factory, so the session and the adaptor both come from the host built
        // for this engine and not from the fixture's demo host.
        var services = await AppFixture.Login(factory, AppFixture.Token(1, resident, 1));
        var client = services.GetRequiredService<CQClient>();
        return (services.GetRequiredService<IObnotroAdaptor>(), (await client.GetSessionInfo()).AsT0, (await client.GetPatientInfo()).AsT0);
    }

    [Theory]
    [InlineData("a1")]
    [InlineData("svc")]
    [InlineData("elverio")]
    public async Task EngineRunsTheJobsAgainstTheServices(string engine)
    {
        var (adaptor, session, patient) = await Engine(engine, 101);

        var found = await adaptor.FindPatient(session, patient);
        // ErrorText is passed as the assertion message, so a failing engine reports its own
        // reason.
        Assert.True(found.Success, found.ErrorText);
        Assert.Equal(("Maier", "Josef"), (found.Patient.FamilyName, found.Patient.GivenName));

        var documents = await adaptor.FindDocuments(session, patient);
        Assert.True(documents.Success, documents.ErrorText);
        var letter = documents.Documents.Entries.Single(x => x.Title == "Entlassungsbrief");
        var html = await adaptor.GetDocument(session, patient, letter.UniqueId, "text/html");
        Assert.True(html.Success, html.ErrorText);
        Assert.Contains("<h1>Entlassungsbrief</h1>", html.Bytes.ToStringUtf8());

        // The vaccination status: a pseudo document of the IHE engines, a plain one for elverio.
        var vaccination = documents.Documents.Entries.Single(x => x.Title == "Immunisierungsstatus");
        // The same GetDocument call serves the vaccination entry whichever way the engine lists
        // it.
        var vaccinationHtml = await adaptor.GetDocument(session, patient, vaccination.UniqueId, "text/html");
        Assert.True(vaccinationHtml.Success, vaccinationHtml.ErrorText);
        Assert.Contains("Pneumokokken", vaccinationHtml.Bytes.ToStringUtf8());

        var medication = await adaptor.GetMedication(session, patient);
        Assert.True(medication.Success, medication.ErrorText);
        Assert.Contains("Medikationsliste", medication.Bytes.ToStringUtf8());

        // End follows create for the same session and patient, so both calls must succeed in turn.
        var created = await adaptor.KbsCreate(session, patient);
        Assert.True(created.Success, created.ErrorText);
        var ended = await adaptor.KbsEnd(session, patient);
        Assert.True(ended.Success, ended.ErrorText);
    }

    [Theory]
    [InlineData("a1")]
    [InlineData("svc")]
    public async Task OptOutStatusIsTheResidents(string engine)
    {
        var (adaptor, session, patient) = await Engine(engine, 102);

        var status = (await adaptor.GetOptoutStatus(session, patient)).OptOutStatus;

        // For resident 102 the opt-out flags must read Obnotro and EBefund set and EMed not set.
        Assert.Equal((true, true, false), (status.Obnotro, status.EBefund, status.EMed));
    }

    [Theory]
    [InlineData("svc", "No patient found!")]
    [InlineData("elverio", "Patient unbekannt: SVNR 4566010150")] // the text of the HL7 AE acknowledgement
    public async Task AnUnknownPatientIsReported(string engine, string kbsError)
    {
        var (adaptor, session, _) = await Engine(engine, 102);
        // The unknown patient is built by hand and used with resident 102's session. For
        // FindPatient only a non-empty error is required, while KbsCreate must carry the engine's
        // own text.
        var unknown = new PatientInfo { Id = "999", FamilyName = "Niemand", GivenName = "Nina", SocialSecurityNumber = "4566010150" };

        var found = await adaptor.FindPatient(session, unknown);
        var created = await adaptor.KbsCreate(session, unknown);

        Assert.False(found.Success);
        Assert.NotEmpty(found.ErrorText);
        Assert.False(created.Success);
        Assert.Contains(kbsError, created.ErrorText);
    }
}
