/*
 * Exercises the medications HTTP endpoints and the kbsend job through the in-process app of the
 * shared "app" collection fixture. Each request that should succeed carries a bearer token that
 * Token fetches fresh with a client-credentials grant. Tests that need the elverio engine override
 * the active endpoint setting with WithWebHostBuilder, which builds a separate host that the using
 * statement disposes. The kbsend test first prepares two residents through CQClient sessions, then
 * runs the job and reads each resident's status back.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Telbezo.Obnotro.Messages;
using Telbezo.Obnotro.Model;
using Telbezo.Obnotro.S0;
using Telbezo.Obnotro.S0.Services;

namespace Telbezo.Obnotro.Tests;

/// <summary>
/// The medications API with a token of the sign-in stand-in, and the kbsend job.
/// </summary>
[Collection("app")]
public class ApiTests(AppFixture app)
{
    /// <summary>
    /// Posts a form holding only grant_type=client_credentials and reads access_token from the JSON
    /// body. A non-success status throws in EnsureSuccessStatusCode, so a failing token endpoint
    /// fails the test before the API is called.
    /// </summary>
    private static async Task<string> Token()
    {
        using var idsrv = new HttpClient();
        var response = await idsrv.PostAsync("http://127.0.0.1:5080/idsrv/connect/token", new FormUrlEncodedContent(new Dictionary<string, string> { ["grant_type"] = "client_credentials" }));
        response.EnsureSuccessStatusCode();
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty("access_token").GetString();
    }

    [Fact]
    public async Task MedicationsComeBackAsHtml()
    {
        var client = app.Factory.CreateClient();
        var request = new HttpRequestMessage(HttpMethod.Post, "/obnotro/api/medications") { Content = JsonContent.Create(new { id = "101", ssn = "1239120340" }) };
        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", await Token());

        var response = await client.SendAsync(request);

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Equal("text/html", response.Content.Headers.ContentType.MediaType);
        Assert.Contains("Medikationsliste", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task MedicationsNeedABearerToken()
    {
        // No Authorization header is set on this client, so the request must be turned away with
        // 401.
        var response = await app.Factory.CreateClient().PostAsJsonAsync("/obnotro/api/medications", new { id = "101", ssn = "1239120340" });

        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
    }

    [Fact]
    public async Task AResidentWithoutAMedicationListGetsAnEmptyAnswer()
    {
        // The setting given here overrides the fixture's demo engine for this host only, and the
        // fixture's Factory stays on demo.
        using var elverio = app.Factory.WithWebHostBuilder(b => b.UseSetting("ObnotroEndpoints:Active", "elverio"));
        var client = elverio.CreateClient();
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", await Token());

        var response = await client.PostAsJsonAsync("/obnotro/api/medications", new { id = "103", ssn = "3456021145" });

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        // For resident 103 the elverio engine gives OK with an empty body rather than an error
        // status.
        Assert.Empty(await response.Content.ReadAsStringAsync());
    }

    [Theory]
    [InlineData("2342250738", HttpStatusCode.OK)]
    [InlineData("4566010150", HttpStatusCode.BadRequest)] // unknown to the service, which refuses the HL7 A02
    public async Task DelegationAnswersFromTheEngine(string ssn, HttpStatusCode expected)
    {
        using var elverio = app.Factory.WithWebHostBuilder(b => b.UseSetting("ObnotroEndpoints:Active", "elverio"));
        var client = elverio.CreateClient();
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", await Token());

        // The delegation body adds gdaName and gdaOid to id and ssn, and the ssn from the theory
        // picks which status comes back.
        var response = await client.PostAsJsonAsync("/obnotro/api/medications/kbsdelegate", new { id = "102", ssn, gdaName = "Klinik Nord", gdaOid = "1.2.40.0.34.99.7" });

        Assert.Equal(expected, response.StatusCode);
    }

    [Fact]
    public async Task KbsEndEndsOnlyResidentsNoLongerInHouse()
    {
        // Token(1, 101, 1) traces to "11111111-1111-1111-0101-000000000001". Each Login opens its
        // own service scope, so the two clients keep separate sessions.
        var inHouse = (await app.Login(AppFixture.Token(1, 101, 1))).GetRequiredService<CQClient>();
        var leftHouse = (await app.Login(AppFixture.Token(1, 103, 1))).GetRequiredService<CQClient>();
        foreach (var client in new[] { inHouse, leftHouse })
        {
            // Both residents need a confirmed patient and a created Kbs before the job runs, so an
            // Ended status can only come from the job.
            Assert.True((await client.Execute<ConfirmPatientCommand>()).AsT0);
            Assert.True((await client.Execute<KbsCreateCommand>()).AsT0);
        }

        // Through the elverio engine (HL7 A03 to the stand-in).
        var elverio = new ConfigurationBuilder().AddConfiguration(app.Configuration).AddInMemoryCollection(new Dictionary<string, string> { ["ObnotroEndpoints:Active"] = "elverio" }).Build();
        // Kick takes only a configuration, built above from the fixture's with just the active
        // engine replaced by elverio.
        await new KickKbsEndStrategy().Kick(elverio);

        Assert.Equal(KbsStatus.Created, (await inHouse.Query<GetKbsInfoQuery, KbsInfo>()).AsT0.Status);
        Assert.Equal(KbsStatus.Ended, (await leftHouse.Query<GetKbsInfoQuery, KbsInfo>()).AsT0.Status);
    }
}
