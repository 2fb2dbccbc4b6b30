/*
 * Renders a static page, reachable without sign-in at /loginerror, that sets the browser title and
 * shows a full-screen background with a centered error box saying the login failed and asking the
 * user to have the page opened again. The render tree is built by hand rather than from markup.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telbezo.Obnotro.S0.Pages;

[AllowAnonymous]
[Route("/loginerror")]
public class LoginError : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers 0 to 4 are fixed constants so the renderer can match frames between
        // renders. They must stay unique and in this order if content is added.
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
        {
            titleBuilder.AddContent(2, "Telbezo Fehler Anmeldung");
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(3,
            "\r\n<div style=\"position: absolute; height:100vh; width:100%;background-color: var(--global-back-color);\"></div>\r\n");
        builder.AddMarkupContent(4,
            "<div class=\"main-container-no-header\"><div class=\"center round-corner\"><div class=\"alert-error\">" +
            "<svg style=\"width: 1.5rem; height: 1.5rem;\" viewBox=\"0 0 20 20\" fill=\"currentColor\" aria-hidden=\"true\">" +
            "<path fill-rule=\"evenodd\" d=\"M10 18a8 8 0 100-16 8 8 0 000 16zM8.28 7.22a.75.75 0 00-1.06 1.06L8.94 10l-1.72 1.72a.75.75 0 101.06 1.06L10 11.06l1.72 1.72a.75.75 0 101.06-1.06L11.06 10l1.72-1.72a.75.75 0 00-1.06-1.06L10 8.94 8.28 7.22z\" clip-rule=\"evenodd\"></path></svg>\r\n" +
            "            <div class=\"flex flex-row\"><h3 class=\"text-lg\">Die Anmeldung war nicht möglich!</h3>\r\n" +
            "                <p>Bitte schließen Sie diese Seite und lassen Sie sie erneut von Telbezo öffnen.</p></div></div></div></div>");
    }
}
