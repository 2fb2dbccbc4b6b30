/*
 * Sends the browser away when the same user logs in from another session. After the first render,
 * the component subscribes to the login event. Each event fetches the current session info. If the
 * event's user matches this session's user but the session id differs, the page moves to the base
 * URL plus "loggedout", or to about:blank without a base URL. Dispose removes the handler.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Telbezo.Obnotro.S0.Services;

namespace Telbezo.Obnotro.S0.Components;

public class Autologout : ComponentBase, IDisposable
{ 
    [Inject]
    AccountEventService? AccountEventServices { get; set; }

    [Inject]
    private NavigationManager NavigationManager { get; set; }

    [Inject]
    private IJSRuntime JSRuntime { get; set; }

    [Inject]
    private CQClient? CqClient { get; set; }

    [Inject]
    private ILogger<Autologout> Logger { get; set; }

    protected override void OnAfterRender(bool firstRender)
    {
        // Subscribing only on the first render gives one handler per component instance, which
        // Dispose later removes.
        if (firstRender && AccountEventServices != null)
        {
            AccountEventServices.LoginSuceeded += AccountEventServices_LoginSuceeded;
        }

        base.OnAfterRender(firstRender);
    }

    private async Task AccountEventServices_LoginSuceeded(object? sender, LoginEventArgs e)
    {
        if (CqClient == null)
        {
            return;
        }

        var result = await CqClient.GetSessionInfo();
        if (result.IsT0)
        {
            var sessionInfo = result.AsT0;
            // Example: an event for user 7 with session B, while this session is user "7" with
            // session A, triggers navigation.
            if (e.UserId == int.Parse(sessionInfo.User.Id) && sessionInfo.SessionId != e.SessionId)
            {
                Logger?.LogDebug("navigate to loggedout");
                var baseUrl = NavigationManager?.GetHttpsBaseUri();
                JSRuntime?.InvokeVoidAsync("window.location.assign",
                    !string.IsNullOrEmpty(baseUrl) ? $"{baseUrl}loggedout" : "about:blank");
            }
        }
    }

    public void Dispose()
    {
        if (AccountEventServices != null)
        {
            AccountEventServices.LoginSuceeded -= AccountEventServices_LoginSuceeded;
        }
    }
}
