/*
 * Requests the content of one document for a patient: the query is placed in the GetDocument slot
 * of a CQContainer, and the answer is read from the Bytes field of a CQResultContainer as a plain
 * byte array.
 */
using System.Diagnostics;
using Telbezo.Obnotro.Model;
using Google.Protobuf.Reflection;
using Google.Protobuf;

namespace Telbezo.Obnotro.Messages
{
    // A query for retrieving a document's content
    // 
    // Eine query für das holen des inhalts eines dokuments
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed partial class GetDocumentQuery : IQuery<byte[]>, ICQMessageWithPatient
    {
        /// <inheritdoc />
        string ICQMessage.PatientId => Patient?.Id;

        /// <inheritdoc />
        public CQContainer CreateContainer()
        {
            return new CQContainer { GetDocument = this };
        }

        /// <inheritdoc />
        public byte[] GetResult(CQResultContainer resultContainer)
        {
            // Never returns null: a null container or null Bytes yields an empty array, so callers
            // can test Length instead of checking for null.
            return resultContainer?.Bytes?.ToByteArray() ?? new byte[0];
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
