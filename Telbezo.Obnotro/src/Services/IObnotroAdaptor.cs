/*
 * Contract for asynchronous KBS, patient, document, medication and opt-out operations; each one
 * takes the session and patient and returns a CQResultContainer.
 */
using Telbezo.Obnotro.Messages;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Services
{
    public interface IObnotroAdaptor
    {

        public Task<CQResultContainer> KbsCreate(SessionInfo session, PatientInfo patient);
        public Task<CQResultContainer> KbsListQuery(SessionInfo session, PatientInfo patient);

        public Task<CQResultContainer> KbsEnd(SessionInfo session, PatientInfo patient);

        public Task<CQResultContainer> KbsCancel(SessionInfo session, PatientInfo patient);

        /// <summary>
        /// Besides the session and patient, this also takes the Realm passed as gda.
        /// </summary>
        public Task<CQResultContainer> KbsDelegate(SessionInfo session, PatientInfo patient, Realm gda);

        /// <summary>
        /// Both skip flags default to false, so callers that leave them out get neither skipZpi nor
        /// skipLocal.
        /// </summary>
        public Task<CQResultContainer> FindPatient(SessionInfo session, PatientInfo patient, bool skipZpi = false, bool skipLocal = false);
        
        public Task<CQResultContainer> FindDocuments(SessionInfo session, PatientInfo patient);
        
        /// <summary>
        /// This also needs the document's id and its MIME type.
        /// </summary>
        public Task<CQResultContainer> GetDocument(SessionInfo session, PatientInfo patient, string documentId, string mimeType);

        public Task<CQResultContainer> GetMedication(SessionInfo session, PatientInfo patient);

        public Task<CQResultContainer> GetOptoutStatus(SessionInfo session, PatientInfo patient);

    }

  
}
