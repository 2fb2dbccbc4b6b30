/*
 * Builds the root HTML document for the Blazor app: the head with its meta tags, stylesheets and a
 * HeadOutlet, and a body that hosts the Routes component, the error banner and the framework
 * script. The error banner's wording depends on whether the host environment is Development. The
 * markup is produced directly through RenderTreeBuilder calls, with no Razor template.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Hosting;
using Serilog; 
using static Microsoft.AspNetCore.Components.Web.RenderMode;

namespace Telbezo.Obnotro.S0
{
    public class App : ComponentBase
    {
        /// <summary>
        /// Supplied by dependency injection and read during rendering to choose the error text
        /// shown to the user.
        /// </summary>
        [Inject] private IHostEnvironment Env { get; set; } 

        /// <summary>
        /// Sequence numbers are fixed per call site and let the renderer match nodes between
        /// renders, so each number must stay unique and constant, even inside the if/else branches.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.AddMarkupContent(0, "<!DOCTYPE html>\r\n");
            __builder.OpenElement(1, "html");
            __builder.AddAttribute(2, "lang", "de");
            __builder.AddAttribute(3, "translate", "no");
            __builder.AddAttribute(4, "b-zydwrpy9i4");
            __builder.OpenElement(5, "head");
            __builder.AddAttribute(6, "b-zydwrpy9i4");
            // The base href "/obnotro/" must match the path the app is hosted under, otherwise
            // relative links, styles and the framework script fail to load.
            __builder.AddMarkupContent(7, "<meta charset=\"utf-8\" b-zydwrpy9i4>\r\n    <meta name=\"viewport\" content=\"width=device-width, initial-scale=1.0\" b-zydwrpy9i4>\r\n    <base href=\"/obnotro/\" b-zydwrpy9i4>\r\n    <link href=\"Telbezo.Obnotro.S0.styles.css\" rel=\"stylesheet\" b-zydwrpy9i4>\r\n    <link href=\"css/site.css\" rel=\"stylesheet\" b-zydwrpy9i4>\r\n    <link href=\"_content/Microsoft.FluentUI.AspNetCore.Components/css/reboot.css\" rel=\"stylesheet\" b-zydwrpy9i4>\r\n    ");
            // HeadOutlet renders head content that pages contribute, such as the PageTitle set in
            // Routes, so it must stay inside the head element.
            __builder.OpenComponent<HeadOutlet>(8);
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.AddMarkupContent(9, "\r\n");
            __builder.OpenElement(10, "body");
            __builder.AddAttribute(11, "b-zydwrpy9i4");
            // Every routed page is rendered inside this component.
            __builder.OpenComponent<Routes>(12);
            __builder.CloseComponent();
            __builder.AddMarkupContent(13, "\r\n\r\n    ");
            // The element id blazor-error-ui is the one the Blazor script looks for when it
            // reveals this banner after an unhandled error.
            __builder.OpenElement(14, "div");
            __builder.AddAttribute(15, "id", "blazor-error-ui");
            __builder.AddAttribute(16, "b-zydwrpy9i4");
            // Development builds point the user to the browser tools, while other environments
            // only suggest reloading the page.
            if (Env.IsDevelopment())
            {
                __builder.AddMarkupContent(17, "\r\n                An unhandled exception has occurred. See browser dev tools for details.\r\n            ");
            }
            else
            {
                __builder.AddMarkupContent(18, "\r\n                An error has occurred. This app may no longer respond until reloaded.\r\n            ");
            }
            __builder.AddMarkupContent(19, "<a href class=\"reload\" b-zydwrpy9i4>Reload</a>\r\n        ");
            __builder.AddMarkupContent(20, "<a class=\"dismiss\" b-zydwrpy9i4>🗙</a>");
            __builder.CloseElement();
            // The framework script comes last in the body so that the markup above already exists
            // when it starts.
            __builder.AddMarkupContent(21, "\r\n\r\n    <script src=\"_framework/blazor.web.js\" b-zydwrpy9i4></script>");
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
