using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Messages;

/// <summary>
/// Command for sending a contact confirmation for the patient. The result carries only a success flag.
/// </summary>
public sealed partial class KbsCreateCommand : ICommand, ICQMessageWithPatient
{
    string ICQMessage.PatientId => Patient?.Id;

    public CQContainer CreateContainer() => new() { KbsCreate = this };

    /// <summary>
    /// A missing container counts as failure.
    /// </summary>
    public bool GetResult(CQResultContainer resultContainer) => resultContainer?.Success ?? false;

    object ICQMessage.GetResult(CQResultContainer resultContainer) => GetResult(resultContainer);

    public CQResultContainer ClearSensibleData(CQResultContainer result) => result?.ClearSensibleData();

    public ICQMessage ClearSensibleData() => this.CloneWithoutPatient();
}
