/*
 * Gives pages one entry point for sending commands and queries to CQService on behalf of the
 * signed-in user. Execute and Query both create the message and let the caller fill it in. They
 * then fetch session data from SessionInfoProvider, attach the patient when the message implements
 * ICQMessageWithPatient, wrap it in a container, and turn a non-empty ErrorText into an
 * ErrorResponse. GetPatientInfo supplies the patient by asking CQService for the local patient
 * named in the user's patient_id claim, and keeps the first successful answer for the life of this
 * instance.
 */
using Microsoft.AspNetCore.Components.Authorization;
using OneOf;
using Telbezo.Obnotro.Model;
using Telbezo.Obnotro.Messages;

namespace Telbezo.Obnotro.S0.Services;

public class CQClient
{
    private SessionInfoProvider _sessionInfoProvider;
    private CQService _cqService;
    private AuthenticationStateProvider _authenticationStateProvider;
    /// <summary>
    /// Serializes the first patient lookup so that concurrent callers start at most one load.
    /// Callers that arrive later simply read the stored _patientInfo.
    /// </summary>
    private readonly AsyncLock _lockPatientInfo;
    private PatientInfo? _patientInfo;

    public CQClient(SessionInfoProvider sessionInfoProvider, CQService cqService,
        AuthenticationStateProvider authenticationStateProvider)
    {
        _sessionInfoProvider = sessionInfoProvider;
        _cqService = cqService;
        _authenticationStateProvider = authenticationStateProvider;
        _lockPatientInfo = new AsyncLock();
    }

    /// <summary>
    /// Returns true when the service reports no error text. Any failure in the session lookup, the
    /// patient lookup or the service call comes back as an ErrorResponse, and the command object
    /// itself is not returned.
    /// </summary>
    public async Task<OneOf<bool, ErrorResponse>> Execute<T>(Action<T>? configure = null)
        where T : ICommand, new()
    {
        var command = new T();
        configure?.Invoke(command);

        //Fetch SessionInfo
        var oSIResult = await GetSessionInfo();
        if (oSIResult.IsT1)
            return oSIResult.AsT1;
        var sessionInfo = oSIResult.AsT0;

        //Populate PatientInfo if needed for command
        if (command is ICQMessageWithPatient withPatient)
        {
            var oPIResult = await GetPatientInfo();
            if (oPIResult.IsT1)
                return oPIResult.AsT1;
            withPatient.Patient = oPIResult.AsT0;
        }

        //Now call the service
        var container = command.CreateContainer(sessionInfo);
        var result = await _cqService.Execute(container);
        if (!string.IsNullOrEmpty(result.ErrorText))
            return new ErrorResponse { Text = result.ErrorText };

        return true;
    }

    /// <summary>
    /// Follows the same flow as Execute, except that on success the query converts the result
    /// container into TResult itself through GetResult.
    /// </summary>
    public async Task<OneOf<TResult, ErrorResponse>> Query<TQuery, TResult>(Action<TQuery>? configure = null)
        where TQuery : IQuery<TResult>, new()
    {
        var query = new TQuery();
        configure?.Invoke(query);

        //Fetch SessionInfo
        var oSIResult = await GetSessionInfo();
        if (oSIResult.IsT1)
            return oSIResult.AsT1;
        var sessionInfo = oSIResult.AsT0;

        //Populate PatientInfo if needed for query
        if (query is ICQMessageWithPatient withPatient)
        {
            var oPIResult = await GetPatientInfo();
            if (oPIResult.IsT1)
                return oPIResult.AsT1;
            withPatient.Patient = oPIResult.AsT0;
        }

        //Now call the service
        var container = query.CreateContainer(sessionInfo);
        var result = await _cqService.Execute(container);
        if (!string.IsNullOrEmpty(result.ErrorText))
            return new ErrorResponse { Text = result.ErrorText };

        return query.GetResult(result);
    }

    public async Task<OneOf<PatientInfo, ErrorResponse>> GetPatientInfo()
    {
        // Checked once without the lock for the cheap path, and again inside it, because another
        // caller may have finished loading while this one waited.
        if (_patientInfo != null)
            return _patientInfo;

        using (await _lockPatientInfo.LockAsync())
        {
            if (_patientInfo != null)
                return _patientInfo;

            //Get Authenticationstate
            var authState = await _authenticationStateProvider.GetAuthenticationStateAsync();

            // Errors are returned without being stored, so a later call runs the whole lookup
            // again.
            if (authState?.User?.Identity?.IsAuthenticated != true)
            {
                return new ErrorResponse { Text = "User is not authenticated!" };
            }

            var seniorId = authState.User.Claims.Where(x => x.Type == "patient_id")
                .FirstOrDefault()?.Value;

            if (string.IsNullOrEmpty(seniorId))
            {
                return new ErrorResponse { Text = "Missing Claim 'patient_id'!" };
            }

            var oSIResult = await GetSessionInfo();
            if (oSIResult.IsT1)
                return oSIResult.AsT1;

            var request = new GetLocalPatientQuery
            {
                PatientId = seniorId
            };

            var response = await _cqService.Execute(request.CreateContainer(oSIResult.AsT0));
            if (!string.IsNullOrEmpty(response.ErrorText))
                return new ErrorResponse { Text = response.ErrorText };

            _patientInfo = response.Patient!;
            return _patientInfo;
        }
    }


    public Task<OneOf<SessionInfo, ErrorResponse>> GetSessionInfo()
    {
        return _sessionInfoProvider.Get();
    }
}
