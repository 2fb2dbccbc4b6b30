/*
 * Integration tests drive the web app in an in-memory test server that is shared through the "app"
 * collection fixture. They check where a login redirects, that it sets the authentication cookie,
 * and that bad tokens end on the login error page. Separate hosts are built with
 * WithWebHostBuilder to override settings such as the demo provider or the active endpoint engine.
 */
using System.Net;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;

namespace Telbezo.Obnotro.Tests;

[Collection("app")]
public class WebTests(AppFixture app)
{
    /// <summary>
    /// Redirects are turned off so each test can read the 302 status and Location header of the
    /// login response itself, not the page it leads to.
    /// </summary>
    private HttpClient Client() => app.Factory.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });

    [Theory]
    [InlineData(1, "/obnotro/kbs")]
    [InlineData(2, "/obnotro/findpatient")]
    [InlineData(4, "/obnotro/documentsview")]
    [InlineData(5, "/obnotro/nursetransfernote")]
    public async Task LoginRedirectsByUseCaseWithTheCookieSet(int useCase, string page)
    {
        var response = await Client().GetAsync($"/obnotro/login?token={AppFixture.Token(1, 101, useCase)}&DocumentUniqueId=7");

        Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
        Assert.Equal(page, response.Headers.Location.AbsolutePath);
        Assert.Contains(response.Headers.GetValues("Set-Cookie"), x => x.StartsWith(".AspNetCore.Cookies="));
        // Only use case 5 is checked for passing DocumentUniqueId on in the redirect query.
        if (useCase == 5)
            Assert.Equal("?DocumentUniqueId=7", response.Headers.Location.Query);
    }

    [Theory]
    [InlineData("99999999-1111-1111-0101-000000000001")] // unknown
    [InlineData("no-token")]
    [InlineData("11111111-1111-1111-0101-000000000002@1.2.40.0.34.3.9.998")] // tenant OID that is not configured
    public async Task BadTokensEndOnTheLoginErrorPage(string token)
    {
        var response = await Client().GetAsync($"/obnotro/login?token={token}");

        Assert.Equal("/obnotro/loginerror", response.Headers.Location.AbsolutePath);
        // This fresh client carries no cookie, so the error page must render without a signed-in
        // user.
        var page = await Client().GetStringAsync("/obnotro/loginerror");
        Assert.Contains("Die Anmeldung war nicht möglich!", page);
    }

    [Fact]
    public async Task TokenWithTenantOidOrDatabaseSignsIn()
    {
        // The same token gets two different suffixes after "@", and each must still sign in to the
        // use case 2 page.
        var withOid = await Client().GetAsync($"/obnotro/login?token={AppFixture.Token(2, 102, 2)}@1.2.40.0.34.3.9.999");
        var withDatabase = await Client().GetAsync($"/obnotro/login?token={AppFixture.Token(2, 102, 2)}@td45");

        Assert.Equal("/obnotro/findpatient", withOid.Headers.Location.AbsolutePath);
        Assert.Equal("/obnotro/findpatient", withDatabase.Headers.Location.AbsolutePath);
    }

    [Fact]
    public async Task DemoProviderLoginsSignInTheSameWay()
    {
        // The setting applies only to this derived host, and the using statement disposes it when
        // the test ends.
        using var demo = app.Factory.WithWebHostBuilder(b => b.UseSetting("DemoProvider:Active", "true"));
        var client = demo.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });

        var response = await client.GetAsync("/obnotro/login?token=dddddddd-0000-0000-0101-000000000001@td45");

        Assert.Equal("/obnotro/kbs", response.Headers.Location.AbsolutePath);
    }

    [Theory]
    [InlineData("demo", "Assembly: Telbezo.Obnotro", "Mock")]
    [InlineData("a1", "No Certificate was provided!", "Idp: http://127.0.0.1:5080/", "OK")]
    [InlineData("svc", "Agw:")]
    [InlineData("elverio", "certificate with thumb")]
    public async Task StatusShowsTheEngine(string engine, params string[] expected)
    {
        using var factory = app.Factory.WithWebHostBuilder(b => b.UseSetting("ObnotroEndpoints:Active", engine));

        // This client follows redirects, and every expected string must appear in the returned
        // page.
        var page = await factory.CreateClient().GetStringAsync("/obnotro/status?static");

        Assert.All(expected, x => Assert.Contains(x, page));
    }

    [Fact]
    public async Task PagesNeedTheLogin()
    {
        var documents = await Client().GetAsync("/obnotro/documents/x");

        // A request without the cookie gets 401 rather than a redirect to the login page.
        Assert.Equal(HttpStatusCode.Unauthorized, documents.StatusCode);
    }
}
