/*
 * Contracts for feature logging, Kbs status lookups and message persistence. IMessageRepository
 * stores a session, message and result together and gives all three back by token. It also returns
 * log entries filtered by patient, failure and message type, and runs two checks that each return
 * a validity flag with a message.
 */
using Telbezo.Obnotro.Messages;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro
{
    public interface IFeatureLogger
    {
        Task Log(string featureName, string content = "");
    }

    public interface IKbsInfoProvider
    {
        Task<KbsInfo> Get(SessionInfo session, string patientId);

        Task<Id[]> GetPatientsOfStatus(SessionInfo session, KbsStatus status);
    }

    public interface IMessageRepository
    {
        Task<(SessionInfo session, ICQMessage message, CQResultContainer result)> Get(string token);

        Task Set(SessionInfo session, ICQMessage message, CQResultContainer result);

        Task<CQLogEntry[]> GetLogs(SessionInfo session, PatientInfo patient, bool includeFailed, Type[] messageTypes = null);

        Task<(bool valid, string message)> IsFourEyesPrincipleFullfilled(SessionInfo session, ICQMessage message);
        Task<(bool valid, string message)> IsPatientConfirmed(SessionInfo session, ICQMessage message);
    }
}
