/*
 * Message contract: a patient id, wrapping into a CQContainer, removing sensitive data, and
 * reading a result from a container.
 */
using Google.Protobuf;
using Telbezo.Obnotro.Messages;

namespace Telbezo.Obnotro.Messages
{
    public interface ICQMessage
    {
        string PatientId { get; }

        CQContainer CreateContainer();

        CQResultContainer ClearSensibleData(CQResultContainer result);
        ICQMessage ClearSensibleData();

        object GetResult(CQResultContainer resultContainer);
    }
}
