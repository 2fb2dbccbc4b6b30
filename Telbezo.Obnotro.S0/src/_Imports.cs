/*
 * Makes the Fluent UI component namespace visible in every file of the project.
 */
global using Microsoft.FluentUI.AspNetCore.Components;

namespace Telbezo.Obnotro.S0
{
    public class _Imports
    {
        protected void Execute()
        {
        }
    }
}
