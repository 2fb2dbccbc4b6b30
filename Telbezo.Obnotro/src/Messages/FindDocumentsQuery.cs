/*
 * Carries a document search for a patient: CreateContainer puts the query in the FindDocuments
 * slot of a CQContainer, and GetResult reads the DocumentInfoList from the Documents field of a
 * CQResultContainer. The two ClearSensibleData methods return a copy made by CloneWithoutPatient,
 * or the output of the result's ClearAllData.
 */
using System.Diagnostics;
using Google.Protobuf.Reflection;
using Google.Protobuf;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Messages
{
    // A Query for finding documents for a patient.
    // 
    // Ein query um dokumente für einen patienten zu finden.
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed partial class FindDocumentsQuery : IQuery<DocumentInfoList>, ICQMessageWithPatient
    {
        string ICQMessage.PatientId => Patient?.Id;

        /// <inheritdoc />
        public CQContainer CreateContainer()
        {
            return new CQContainer { FindDocuments = this };
        }

        /// <inheritdoc />
        public DocumentInfoList GetResult(CQResultContainer resultContainer)
        {
            // Returns null, not an empty list, when the container itself is null.
            return resultContainer?.Documents;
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
