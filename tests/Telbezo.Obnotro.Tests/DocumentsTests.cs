/*
 * Drives the document list, document retrieval, the nurse transfer note and the one-time document
 * download through logged-in sessions of the shared fixture with its demo engine. AppFixture.Login
 * returns a scoped service provider, and CQClient and TransferNoteService are resolved from it so
 * each test acts as a page of that session would. The transfer-note tests edit records with
 * with-expressions, save and reload them, validate them, render HTML into the memory cache and
 * read a CDA built from a note back into a note. The last test goes through HTTP with cookies, so
 * its login holds for the two fetches.
 */
using System.Net;
using System.Text;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using System.Xml;
using Telbezo.Obnotro.Cda;
using Telbezo.Obnotro.Cda.DataProvider;
using Telbezo.Obnotro.Cda.Model;
using Telbezo.Obnotro.Cda.Validators;
using Telbezo.Obnotro.Messages;
using Telbezo.Obnotro.Model;
using Telbezo.Obnotro.S0.Services;

namespace Telbezo.Obnotro.Tests;

/// <summary>
/// /documentsview and /nursetransfernote as the pages drive them, with the demo engine.
/// </summary>
[Collection("app")]
public class DocumentsTests(AppFixture app)
{
    [Fact]
    public async Task DocumentListNeedsASecondNurseAndOpensAsHtml()
    {
        var first = (await app.Login(AppFixture.Token(1, 101, 2))).GetRequiredService<CQClient>();
        // Even after this confirmation, the first nurse's own FindDocuments query answers with the
        // not-verified text in AsT1. Nurse 2 below gets the list, which is the second nurse the
        // test name refers to.
        Assert.True((await first.Execute<ConfirmPatientCommand>()).AsT0);

        var own = await first.Query<FindDocumentsQuery, DocumentInfoList>();
        Assert.Equal("Die Daten dieser Patientin / dieses Patienten wurden noch nicht verifiziert.", own.AsT1.Text);

        var second = (await app.Login(AppFixture.Token(2, 101, 4))).GetRequiredService<CQClient>();
        var documents = (await second.Query<FindDocumentsQuery, DocumentInfoList>()).AsT0.Entries;
        // Order() sorts the titles, so the assertion does not depend on the order in which the
        // engine lists them.
        Assert.Equal(["Entlassungsbrief", "Immunisierungsstatus", "Laborbefund"], documents.Select(x => x.Title).Order());

        var letter = documents.Single(x => x.Title == "Entlassungsbrief");
        // The lambda fills the query before it runs: the unique id comes from the list entry and
        // the MIME type asks for HTML.
        var html = await second.Query<GetDocumentQuery, byte[]>(q => { q.UniqueId = letter.UniqueId; q.MimeType = "text/html"; });
        Assert.Contains("<h1>Entlassungsbrief</h1>", Encoding.UTF8.GetString(html.AsT0));

        // The stored query keeps no patient data.
        var logged = (await second.Query<GetLogsQuery, CQLogEntry[]>(q => q.IncludeFailed = true)).AsT0.Where(x => x.Event.EntryCase == CQContainer.EntryOneofCase.GetDocument).ToList();
        Assert.NotEmpty(logged);
        Assert.All(logged, x => Assert.Null(x.Event.GetDocument.Patient));
    }

    [Fact]
    public async Task TransferNoteFromTheCareHomeKeepsEditsAndPreviews()
    {
        var services = await app.Login(AppFixture.Token(1, 101, 5));
        var notes = services.GetRequiredService<TransferNoteService>();

        // An empty id is passed, and the note still comes back filled with the patient, author and
        // section data checked below.
        var note = (await notes.GetNurseTransferNoteAsync("")).AsT0;
        Assert.Equal("Maier", note.Patient.FamilyName);
        Assert.Equal("Huber", note.Author.FamilyName);
        Assert.False(string.IsNullOrEmpty(note.Section.Mobilitaet));
        Assert.NotNull(note.Patient.ParticipantHausarzt);
        Assert.NotEmpty(note.Section.Pflegediagnosen);

        // The new text holds <, > and &, so the HTML preview below can show whether it is escaped.
        // The note and its Section are both copied with with-expressions.
        var edited = note with { Section = note.Section with { Mobilitaet = "Geht mit Rollator <selbständig> & sicher" } };
        Assert.True((await notes.SaveNurseTransferNoteAsync(edited)).AsT0);
        var again = (await notes.GetNurseTransferNoteAsync("")).AsT0;
        Assert.Equal(edited.Section.Mobilitaet, again.Section.Mobilitaet);

        // "Bericht senden" validates; a role and a recipient are still missing.
        var validator = new NurseTransferNoteValidator();
        // The reloaded note has no Recipient and no author role yet, so validation names
        // Recipient. Setting a recipient and the first known role key then makes it valid.
        Assert.Contains("Recipient", validator.Validate(again).Errors.Select(x => x.PropertyName));
        var complete = again with { Recipient = new Recipient("Dr. Berger", "Klinik Nord", ""), Author = again.Author with { RoleCode = GTelVoGDARolleProvider.GTelVoGDARolles.Keys.First() } };
        Assert.True(validator.Validate(complete).IsValid);

        var key = Guid.NewGuid();
        // CreateHtml puts the preview into IMemoryCache under "d" followed by the key, which is
        // where the test reads it back.
        Assert.True(notes.CreateHtml(again, key).AsT0);
        var html = Encoding.UTF8.GetString(services.GetRequiredService<IMemoryCache>().Get<byte[]>($"d{key}"));
        // The edited text shows up as &lt;, &gt; and &amp;, so the preview escapes markup
        // characters.
        Assert.Contains("Geht mit Rollator &lt;selbständig&gt; &amp; sicher", html);
        Assert.Contains("Maier", html);
    }

    [Fact]
    public async Task ATransferNoteReadsBackFromACdaWithZonelessTimes()
    {
        var services = await app.Login(AppFixture.Token(1, 101, 5));
        var note = (await services.GetRequiredService<TransferNoteService>().GetNurseTransferNoteAsync("")).AsT0;
        // Fixed admission times replace the loaded ones so that the values read back can be
        // compared exactly.
        note = note with { Patient = note.Patient with { AdmissionFrom = new DateTime(2024, 1, 1, 12, 0, 0), AdmissionTo = new DateTime(2024, 2, 1, 8, 30, 0) } };
        var cda = new XmlDocument();
        cda.LoadXml(new NurseTransferNoteCdaBuilder().Build(note));
        // The CDA elements are in the urn:hl7-org:v3 namespace, so every XPath below uses the cda
        // prefix registered here.
        var ns = new XmlNamespaceManager(cda.NameTable);
        ns.AddNamespace("cda", "urn:hl7-org:v3");
        // Times without a zone, a document time of date precision and an id without a version.
        cda.SelectSingleNode("//cda:encompassingEncounter/cda:effectiveTime/cda:low/@value", ns).Value = "20240101120000";
        cda.SelectSingleNode("//cda:encompassingEncounter/cda:effectiveTime/cda:high/@value", ns).Value = "20240201083000";
        cda.SelectSingleNode("/cda:ClinicalDocument/cda:effectiveTime/@value", ns).Value = "20240201";
        cda.SelectSingleNode("/cda:ClinicalDocument/cda:id/@extension", ns).Value = "N42";

        // The provider reads the edited XML. The zoneless times must come back equal to the
        // DateTime values set above, and the id extension must come back unchanged.
        var read = await new NurseTransferNoteCdaProvider(cda).Get(0, 0);

        Assert.Equal((new DateTime(2024, 1, 1, 12, 0, 0), new DateTime(2024, 2, 1, 8, 30, 0)), (read.Patient.AdmissionFrom, read.Patient.AdmissionTo));
        Assert.Equal("N42", read.Document.Id);
    }

    [Fact]
    public async Task ARenderedDocumentIsServedOnceToASignedInUser()
    {
        // AllowAutoRedirect is off, so the login response is not followed, and HandleCookies keeps
        // any cookie the login sets for the two fetches below.
        var client = app.Factory.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false, HandleCookies = true });
        await client.GetAsync($"/obnotro/login?token={AppFixture.Token(1, 101, 5)}");
        var key = Guid.NewGuid();
        // SetDocument puts the bytes into the app's own memory cache under the key, and the
        // documents endpoint serves them from there.
        app.Factory.Services.GetRequiredService<IMemoryCache>().SetDocument($"{key}", Encoding.UTF8.GetBytes("<p>ok</p>"));

        var first = await client.GetAsync($"/obnotro/documents/{key}");
        var second = await client.GetAsync($"/obnotro/documents/{key}");

        Assert.Equal("<p>ok</p>", await first.Content.ReadAsStringAsync());
        // A second fetch of the same key gets 404, so a cached document is handed out only once.
        Assert.Equal(HttpStatusCode.NotFound, second.StatusCode);
    }
}
