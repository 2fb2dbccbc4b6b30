/*
 * Builds the SessionInfo from the authenticated user and hands the same object to every later
 * caller. It uses the same lock-and-recheck pattern as CQClient's patient lookup.
 */
using Microsoft.AspNetCore.Components.Authorization;
using OneOf;
using Telbezo.Obnotro.Model;
using Telbezo.Obnotro.Services;

namespace Telbezo.Obnotro.S0.Services;

public class SessionInfoProvider
{
    private readonly AuthenticationStateProvider _authenticationStateProvider;
    private SessionInfo? _sessionInfo;
    private readonly AsyncLock _lock = new AsyncLock();

    public SessionInfoProvider(AuthenticationStateProvider authenticationStateProvider)
    {
        _authenticationStateProvider = authenticationStateProvider;
    }

    public async Task<OneOf<SessionInfo, ErrorResponse>> Get()
    {
        if (_sessionInfo != null)
            return _sessionInfo;

        using (await _lock.LockAsync())
        {
            if (_sessionInfo != null)
                return _sessionInfo;

            //Get Authenticationstate
            AuthenticationState authState = await _authenticationStateProvider.GetAuthenticationStateAsync();
            // Unauthenticated users get an error and nothing is stored, so a later call after
            // sign-in can still succeed.
            if (authState?.User?.Identity?.IsAuthenticated != true)
            {
                return new ErrorResponse { Text = "User is not authenticated!" };
            }

            _sessionInfo = SessionInfoHelper.CreateSessionInfo(authState.User);
        }

        // Reached when CreateSessionInfo returned null. _sessionInfo stays null, so the next call
        // tries again.
        if (_sessionInfo == null)
        {
            return new ErrorResponse { Text = "No Sessioninfo available!" };
        }

        return _sessionInfo;
    }
}
