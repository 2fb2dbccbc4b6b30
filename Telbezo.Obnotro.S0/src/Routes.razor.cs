/*
 * Sets up routing for the app. Each route is matched against the pages in App's assembly and
 * rendered inside an authorization-aware view that uses MainLayout as its default layout. The
 * whole router sits inside a cascading authentication state. Unknown addresses get a "Not found"
 * title and an alert message inside the same layout.
 */
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Telbezo.Obnotro.S0;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Routing;

namespace Telbezo.Obnotro.S0
{
	public class Routes : ComponentBase
	{
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// Passes the authentication state down to every component below it, including
			// AuthorizeRouteView.
			builder.OpenComponent<CascadingAuthenticationState>(0);
			builder.AddAttribute(1, "ChildContent", (RenderFragment)(routerBuilder =>
			{
				routerBuilder.OpenComponent<Router>(2);
				routerBuilder.AddAttribute(3, "AppAssembly", typeof(App).Assembly);
				// Runs for each matched route and receives the route's RouteData, which is handed
				// both to the view and to the focus helper.
				routerBuilder.AddAttribute(4, "Found", (RenderFragment<Microsoft.AspNetCore.Components.RouteData>)(routeData => foundBuilder =>
				{
					foundBuilder.OpenComponent<AuthorizeRouteView>(5);
					foundBuilder.AddAttribute(6, "RouteData", routeData);
					foundBuilder.AddAttribute(7, "DefaultLayout", typeof(Shared.MainLayout));
					// The empty fragment means a user who fails authorization is shown nothing in
					// place of the page.
					foundBuilder.AddAttribute(8, "NotAuthorized", (RenderFragment<AuthenticationState>)(context => notAuthorizedBuilder => { }));
					foundBuilder.CloseComponent();
					foundBuilder.AddMarkupContent(9, "\r\n            \r\n            ");
					// Moves focus to the first h1 after each navigation.
					foundBuilder.OpenComponent<FocusOnNavigate>(10);
					foundBuilder.AddAttribute(11, "RouteData", routeData);
					foundBuilder.AddAttribute(12, "Selector", "h1");
					foundBuilder.CloseComponent();
				}));
				// Used when no page in the assembly matches the current address.
				routerBuilder.AddAttribute(13, "NotFound", (RenderFragment)(notFoundBuilder =>
				{
					notFoundBuilder.OpenComponent<PageTitle>(14);
					notFoundBuilder.AddAttribute(15, "ChildContent", (RenderFragment)(titleBuilder =>
					{
						titleBuilder.AddContent(16, "Not found");
					}));
					notFoundBuilder.CloseComponent();
					notFoundBuilder.AddMarkupContent(17, "\r\n            ");
					// LayoutView wraps this message in MainLayout explicitly, because no RouteData
					// exists here to supply a layout.
					notFoundBuilder.OpenComponent<LayoutView>(18);
					notFoundBuilder.AddAttribute(19, "Layout", typeof(Shared.MainLayout));
					notFoundBuilder.AddAttribute(20, "ChildContent", (RenderFragment)(layoutBuilder =>
					{
						layoutBuilder.AddMarkupContent(21, "<p role=\"alert\">Sorry, there's nothing at this address.</p>");
					}));
					notFoundBuilder.CloseComponent();
				}));
				routerBuilder.CloseComponent();
			}));
			builder.CloseComponent();
		}
	}
}
