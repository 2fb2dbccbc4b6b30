/*
 * Loads a status text from the configuration-status service and shows it as lines, along with this
 * page's assembly version and the service's assembly name. A "static" query key, or a User-Agent
 * that is empty or contains "WindowsPowerShell", makes initialization await the status so it
 * appears in the first render. Otherwise the status is fetched after the first render and a
 * re-render is queued. The gotStatus flag keeps the second path from loading the status again.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using Telbezo.Obnotro.Services;

namespace Telbezo.Obnotro.S0.Features.Status;

public partial class Index
{
    [Inject] private IHttpContextAccessor _contextAccessor { get; set; } = null!;
    [Inject] private IConfigurationStatus _configStatus { get; set; } = null!;

    /// <summary>
    /// Makes the request inspection and the static load run only once, even if OnInitializedAsync
    /// runs again.
    /// </summary>
    private bool firstInit = true;
    private bool showStatic = false;

    private string Version
    {
        get { return $"{GetType().Assembly.GetName().Version}"; }
    }

    private string Assembly
    {
        get { return _configStatus?.GetType().Assembly.GetName().Name ?? ""; }
    }

    #region Status

    private string[] Status { get; set; } = [];
    private bool gotStatus;

    /// <summary>
    /// The continuation does not run on the renderer's context, so StateHasChanged and the
    /// exception dispatch are marshalled through InvokeAsync.
    /// </summary>
    protected override void OnAfterRender(bool firstRender)
    {
        if (firstRender && !gotStatus)
        {
            SetStatus().ContinueWith(x =>
            {
                InvokeAsync(StateHasChanged);
                // A failure goes to the renderer, as it does where the static page loads the status.
                if (x.IsFaulted) InvokeAsync(() => DispatchExceptionAsync(x.Exception!.GetBaseException()));
                return;
            });
        }
    }

    protected override async Task OnInitializedAsync()
    {
        if (firstInit)
        {
            firstInit = false;

            // Any "static" key counts, whatever its case or value, so "?Static=" also selects it;
            // a null HttpContext gives false.
            this.showStatic = _contextAccessor?.HttpContext?.Request.Query.Any(x => x.Key.Equals("static", StringComparison.OrdinalIgnoreCase)) ?? false;
            if (!this.showStatic)
            {
                var userAgent = _contextAccessor?.HttpContext?.Request.Headers.Where(x => x.Key.Equals("User-Agent", StringComparison.OrdinalIgnoreCase)).Select(x => x.Value.ToString() ?? string.Empty).FirstOrDefault() ?? string.Empty;
                this.showStatic = string.IsNullOrEmpty(userAgent) || userAgent.Contains("WindowsPowerShell");
            }

            if (showStatic)
            {
                await SetStatus();
            }
        }

        await base.OnInitializedAsync();
    }

    /// <summary>
    /// If GetStatus throws, gotStatus stays false and Status keeps its previous value.
    /// </summary>
    private async Task SetStatus()
    {
        var configStatus = await _configStatus.GetStatus();
        this.gotStatus = true;
        if (!string.IsNullOrEmpty(configStatus))
        {
            // Splits on the platform newline, so on Linux a "\r\n" text leaves a trailing "\r" on
            // each line.
            this.Status = configStatus.Split(Environment.NewLine);
        }

        // Empty or missing status text ends up as a single "???" line.
        if (!this.Status.Any())
            this.Status = ["???"];
    }

    #endregion
}
