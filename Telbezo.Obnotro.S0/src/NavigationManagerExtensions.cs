/*
 * Adds an extension method on NavigationManager that returns the app's base URI with an http
 * scheme rewritten to https.
 */
using Microsoft.AspNetCore.Components;
 
namespace Telbezo.Obnotro.S0
{
    public static class NavigationManagerExtensions
    {
        public static string GetHttpsBaseUri(this NavigationManager navigationManager)
        {
            if (navigationManager == null)
                return string.Empty;

            if (navigationManager.BaseUri.StartsWith("http:", StringComparison.OrdinalIgnoreCase))
                return "https" + navigationManager.BaseUri.Substring(4); 

            return navigationManager.BaseUri; 
        }
    }
}
