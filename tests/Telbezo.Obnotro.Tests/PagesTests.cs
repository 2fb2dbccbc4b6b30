/*
 * Renders the find-patient page with bUnit using the services of a logged-in session, then clicks
 * through the confirmation. The session's provider is added as a fallback, and loose JS interop
 * lets JavaScript calls pass without setups.
 */
using Bunit;
using Microsoft.FluentUI.AspNetCore.Components;

namespace Telbezo.Obnotro.Tests;

/// <summary>
/// The interactive pages, rendered with the services of a logged-in session.
/// </summary>
[Collection("app")]
public class PagesTests(AppFixture app)
{
    private async Task<BunitContext> Context(string token)
    {
        var context = new BunitContext();
        context.JSInterop.Mode = JSRuntimeMode.Loose;
        context.Services.AddFallbackServiceProvider(await app.Login(token));
        return context;
    }

    [Fact]
    public async Task ConfirmingShowsThePatientsName()
    {
        using var context = await Context(AppFixture.Token(1, 101, 2));
        var page = context.Render<Telbezo.Obnotro.S0.Features.FindPatient.Index>();
        // The page loads asynchronously, so the test waits up to ten seconds for the button text
        // to appear.
        page.WaitForAssertion(() => Assert.Contains("Stammdaten jetzt bestätigen", page.Markup), TimeSpan.FromSeconds(10));

        await page.InvokeAsync(() => page.FindComponents<FluentButton>().Last().Instance.OnClick.InvokeAsync());

        page.WaitForAssertion(() => Assert.Contains("Die Bestätigung der Stammdaten von Maier Josef war erfolgreich.", page.Markup), TimeSpan.FromSeconds(10));
    }
}
