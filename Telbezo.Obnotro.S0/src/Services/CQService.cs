/*
 * Dispatches a CQ container either to the injected engine or, for the GetLocalPatient case, to
 * PatientInfoProvider, which reads the patient straight from the tenant database. A null engine
 * result is turned into a container carrying ErrorText, so callers only need to check ErrorText.
 */
using Microsoft.Extensions.Logging;
using OneOf;
using Telbezo.Obnotro.Model;
using Telbezo.Obnotro.Messages;
using Telbezo.Obnotro.Services;

namespace Telbezo.Obnotro.S0.Services;

public class CQService
{
    private readonly ICQServiceEngine _cqEngine;
    private readonly PatientInfoProvider _patientInfoProvider;
    private readonly IFeatureLogger _featureLogger;
    private readonly ILogger<CQService> _logger;

    public CQService(
        ICQServiceEngine cqEngine,
        PatientInfoProvider patientInfoProvider,
        IFeatureLogger featureLogger,
        ILogger<CQService> logger)
    {
        _cqEngine = cqEngine;
        _patientInfoProvider = patientInfoProvider;
        _featureLogger = featureLogger;
        _logger = logger;
    }

    public async Task<CQResultContainer> Execute(CQContainer container)
    {
        _logger.LogDebug("CQService.Excute {entryCase}", container.EntryCase);
        if (container.EntryCase == CQContainer.EntryOneofCase.GetLocalPatient)
        {
            //Special Case: Fetch localpatient direct from tenant databse
            return await GetPatientInfo(container.GetLocalPatient.PatientId, container.Session);
        }

        var result = await _cqEngine.Execute(container);
        if (result == null)
        {
            return new CQResultContainer { ErrorText = "No result from Engine" };
        }

        return result;
    }

    private async Task<CQResultContainer> GetPatientInfo(string patientId, SessionInfo sessionInfo)
    {
        // A patient id that does not parse, such as "abc", leaves seniorId at 0 and is rejected
        // below, just like the id "0". The facility OID from the session selects the tenant.
        int.TryParse(patientId, out int seniorId);
        string oidNumber = sessionInfo.SendingFacility.Oid;

        if (seniorId == 0 || string.IsNullOrEmpty(oidNumber))
        {
            return new CQResultContainer { ErrorText = "Invalid Authenticationdata" };
        }

        return await _patientInfoProvider.Get(oidNumber, seniorId);
    }
}
