using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Messages;

/// <summary>
/// Query for the stored log of the patient's messages.
/// </summary>
public sealed partial class GetLogsQuery : IQuery<CQLogEntry[]>, ICQMessageWithPatient
{
    string ICQMessage.PatientId => Patient?.Id;

    public CQContainer CreateContainer() => new() { GetLogs = this };

    /// <summary>
    /// A missing container gives null. Otherwise the result is a new array of the entries, empty
    /// when there are none.
    /// </summary>
    public CQLogEntry[] GetResult(CQResultContainer resultContainer) => resultContainer?.LogEntries.ToArray();

    object ICQMessage.GetResult(CQResultContainer resultContainer) => GetResult(resultContainer);

    /// <summary>
    /// The log entries are dropped with the rest of the payload.
    /// </summary>
    public CQResultContainer ClearSensibleData(CQResultContainer result) => result?.ClearAllData();

    public ICQMessage ClearSensibleData() => this.CloneWithoutPatient();
}
