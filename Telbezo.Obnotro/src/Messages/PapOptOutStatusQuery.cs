/*
 * Carries an opt-out status query through the CQ container: CreateContainer fills its
 * GetOptOutStatus slot, GetResult reads OptOutStatus from the result (null for a null container),
 * and ClearSensibleData works on a CloneWithoutPatient copy.
 */
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Messages;

/// <summary>
/// Query for the patient's opt-out status.
/// </summary>
public sealed partial class PapOptOutStatusQuery : IQuery<OptOutStatus>, ICQMessageWithPatient
{
    string ICQMessage.PatientId => Patient?.Id;

    public CQContainer CreateContainer() => new() { GetOptOutStatus = this };

    public OptOutStatus GetResult(CQResultContainer resultContainer) => resultContainer?.OptOutStatus;

    object ICQMessage.GetResult(CQResultContainer resultContainer) => GetResult(resultContainer);

    public CQResultContainer ClearSensibleData(CQResultContainer result) => result?.ClearSensibleData();

    public ICQMessage ClearSensibleData() => this.CloneWithoutPatient();
}
