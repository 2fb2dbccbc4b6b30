/*
 * Interfaces extending ICQMessage: one carries a PatientInfo, and the other turns a
 * CQResultContainer into a T.
 */
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Messages
{
    public interface ICQMessageWithPatient : ICQMessage
    {

        public PatientInfo Patient {get; set;}
    }

    public interface ICQMessage<T> : ICQMessage
    {
        public T GetResult(CQResultContainer resultContainer);

    }

  
}
