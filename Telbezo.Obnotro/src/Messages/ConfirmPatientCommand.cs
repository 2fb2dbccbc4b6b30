using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Messages;

/// <summary>
/// Command for confirming the patient's master data against the national index. The result carries only a success flag.
/// </summary>
public sealed partial class ConfirmPatientCommand : ICommand, ICQMessageWithPatient
{
    string ICQMessage.PatientId => Patient?.Id;

    public CQContainer CreateContainer() => new() { ConfirmPatient = this };

    /// <summary>
    /// A missing container counts as failure.
    /// </summary>
    public bool GetResult(CQResultContainer resultContainer) => resultContainer?.Success ?? false;

    object ICQMessage.GetResult(CQResultContainer resultContainer) => GetResult(resultContainer);

    public CQResultContainer ClearSensibleData(CQResultContainer result) => result?.ClearSensibleData();

    public ICQMessage ClearSensibleData() => this.CloneWithoutPatient();
}
