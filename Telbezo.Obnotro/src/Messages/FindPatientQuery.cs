using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Messages
{
    // A Query for finding a patient accoridng to the MPI protocol in Austrian OBNOTRO context.
    // 
    // Eine query zum finden eines patienten aus dem österreichischen Patienten Index (PPQ).
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed partial class FindPatientQuery : IQuery<PatientInfo>, ICQMessageWithPatient
    {
        /// <summary>
        /// Static readonly rather than const, so assemblies using it pick up a changed text without
        /// being rebuilt.
        /// </summary>
        public static readonly string NotFoundMessage = "Kein Patient gefunden!";

        /// <summary>
        /// Null when no patient is set.
        /// </summary>
        string ICQMessage.PatientId => Patient?.Id;

        /// <inheritdoc />
        public CQContainer CreateContainer()
        {
            return new CQContainer { FindPatient = this };
        }

        /// <inheritdoc />
        public PatientInfo GetResult(CQResultContainer resultContainer)
        {
            // A null container yields null rather than throwing.
            return resultContainer?.Patient;
        }

        /// <inheritdoc />
        object ICQMessage.GetResult(CQResultContainer resultContainer) => GetResult(resultContainer);

        /// <inheritdoc />
        public CQResultContainer ClearSensibleData(CQResultContainer result)
        {
            return result?.ClearAllData();
        }

        /// <inheritdoc />
        public ICQMessage ClearSensibleData()
        {
            return this.CloneWithoutPatient();
        }
    }
}
