/*
 * Handles one client request wrapped in a CQContainer. Execute first rejects a missing message,
 * then asks the message repository whether the four-eyes rule and the patient confirmation hold,
 * and only then dispatches on the container's entry case in Execute_internal. The dispatcher
 * either answers locally, reads KBS state from the KBS info provider, or calls an Obnotro adaptor
 * created for that call. Exceptions from dispatch become error results carrying the exception
 * text. Only successful results are written back through the message repository, so a failed store
 * turns an otherwise successful call into an error.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Telbezo.Obnotro.Messages;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Services
{
    public class CQServiceEngine : ICQServiceEngine
    {
        /// <summary>
        /// Invoked each time an adaptor is needed, so every dispatched call gets its own adaptor
        /// instance rather than one shared for the engine's lifetime.
        /// </summary>
        private readonly Func<IObnotroAdaptor> obnotroAdaptorFactory;
        private readonly IKbsInfoProvider kbsInfoProvider;
        private readonly IMessageRepository messageRepository;
        private readonly ILogger<CQServiceEngine> logger;

        public CQServiceEngine(Func<IObnotroAdaptor> obnotroAdaptorFactory, IKbsInfoProvider kbsInfoProvider, IMessageRepository messageRepository, ILogger<CQServiceEngine> logger)
        {
            this.obnotroAdaptorFactory = obnotroAdaptorFactory;
            this.kbsInfoProvider = kbsInfoProvider;
            this.messageRepository = messageRepository;
            this.logger = logger;
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure: null message, four-eyes rule,
        /// patient confirmation, dispatch, then persistence. For the two repository refusals the
        /// repository's own text is preferred, and the German default is used only when that text
        /// is null or empty.
        /// </summary>
        public async Task<CQResultContainer> Execute(CQContainer container)
        {
            logger.LogDebug("Execute {case}", container?.EntryCase);

            var message = container.GetMessage();
            if (message == null)
            {
                return CQResultContainer.CreateError("Empty message");
            }

            var (isOk, msg) = await messageRepository.IsFourEyesPrincipleFullfilled(container.Session, message);
            if (!isOk)
            {
                return CQResultContainer.CreateError(string.IsNullOrEmpty(msg) ? "Vier-Augen-Prinzip nicht erfüllt" : msg);
            }

            var (isConfirmed, confirmationMessage) = await messageRepository.IsPatientConfirmed(container.Session, message);
            if (!isConfirmed)
            {
                return CQResultContainer.CreateError(string.IsNullOrEmpty(confirmationMessage) ? "Patientenverifizierung fehlgeschlagen" : confirmationMessage);
            }

            CQResultContainer result;
            try
            {
                // An exception thrown during dispatch is logged and turned into an error result
                // with the exception text, so callers receive a CQResultContainer rather than an
                // exception.
                result = await Execute_internal(container.Session, container).ConfigureAwait(continueOnCapturedContext: false);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Execute_internal");
                return CQResultContainer.CreateError(ex.Message);
            }

            // Failed results are returned without being stored. If storing throws, the caller gets
            // an error even though the dispatched operation itself succeeded.
            if (result.Success)
            {
                try
                {
                    await messageRepository.Set(container.Session, message, result).ConfigureAwait(continueOnCapturedContext: false);
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, "MessageRepository Set");
                    return CQResultContainer.CreateError(ex.Message);
                }
            }

            return result;
        }

        /// <summary>
        /// Maps each entry case to its handler and returns that handler's result directly.
        /// Business-level failures come back as results with Success false and an ErrorText. An
        /// unhandled case throws NotImplementedException, which Execute converts into an error
        /// result.
        /// </summary>
        private async Task<CQResultContainer> Execute_internal(SessionInfo session, CQContainer container)
        {
            // Fachliche Fehler (z.B. ungültige Versicherungsnummer) dürfen NICHT via Exception kommen,
            // sonst landet der erklärende Text im IHE ControlActProcess.text und geht bei
            // UCF-001-Fehlern verloren. Deshalb: nur REQ-Infra-Fehler werfen!
            switch (container.EntryCase)
            {
                case CQContainer.EntryOneofCase.KbsCreate:
                case CQContainer.EntryOneofCase.KbsEnd:
                case CQContainer.EntryOneofCase.KbsCancel:
                case CQContainer.EntryOneofCase.KbsOptOut:
                case CQContainer.EntryOneofCase.KbsOptOutEnd:
                    {
                        // The patient is taken from the message itself. The confirmation check
                        // that follows runs again against the same session and message, and a
                        // refusal is prefixed with a fixed German sentence instead of falling back
                        // to a default text.
                        var patient = ((ICQMessageWithPatient)container.GetMessage()).Patient; // Verwende die zuletzt verifizierte Version (wurde mit außerhalb verglichen).
                        var (isConfirmed, confirmationMessage) = await messageRepository.IsPatientConfirmed(session, container.GetMessage());
                        if (!isConfirmed)
                        {
                            return CQResultContainer.CreateError("Die Patientendaten wurden noch nicht verifiziert. " + confirmationMessage);
                        }

                        // The current KBS status for the message's patient id decides, through
                        // KbsStateChangeValidator, whether the requested transition is allowed. A
                        // refusal names both the current status and the requested entry case.
                        var kbsInfo = await kbsInfoProvider?.Get(session, container.GetMessage().PatientId);
                        var validator = new KbsStateChangeValidator();
                        if (!validator.CanChange(kbsInfo.Status, container.EntryCase))
                        {
                            return CQResultContainer.CreateError($"Nicht zulässig: {kbsInfo.Status} <--> {container.EntryCase}");
                        }

                        // The handler is selected by entry case from a dictionary built on each
                        // call. Create, end and cancel go to the adaptor, while both opt-out cases
                        // answer success locally with the message's patient and make no remote
                        // call. Building the dictionary invokes the adaptor factory three times,
                        // although only one handler runs.
                        return await new Dictionary<CQContainer.EntryOneofCase, Func<SessionInfo, PatientInfo, Task<CQResultContainer>>>()
                        {
                            { CQContainer.EntryOneofCase.KbsCreate, obnotroAdaptorFactory().KbsCreate },
                            { CQContainer.EntryOneofCase.KbsEnd, obnotroAdaptorFactory().KbsEnd },
                            { CQContainer.EntryOneofCase.KbsCancel, obnotroAdaptorFactory().KbsCancel },
                            { CQContainer.EntryOneofCase.KbsOptOut, (s,p) => Task.FromResult(new CQResultContainer() { Success = true, Patient = patient }) },
                            { CQContainer.EntryOneofCase.KbsOptOutEnd, (s,p) => Task.FromResult(new CQResultContainer() { Success = true, Patient = patient }) },
                        }[container.EntryCase](session, patient);
                    }
                // Delegation repeats the confirmation check but skips the KBS state validation. It
                // passes the Gda from the request together with the patient.
                case CQContainer.EntryOneofCase.KbsDelegate:
                    {
                        var patient = container.KbsDelegate.Patient;
                        var (isConfirmed, confirmationMessage) = await messageRepository.IsPatientConfirmed(session, container.GetMessage());
                        if (!isConfirmed)
                        {
                            return CQResultContainer.CreateError("Die Patientendaten wurden noch nicht verifiziert. " + confirmationMessage);
                        }
                        return await obnotroAdaptorFactory().KbsDelegate(session, patient, container.KbsDelegate.Gda);
                    }

                // Opt-out writes are acknowledged locally with the message's patient. Nothing is
                // sent to the adaptor, so the only record is what Execute stores afterwards.
                case CQContainer.EntryOneofCase.WriteOptOut:
                case CQContainer.EntryOneofCase.WriteOptOutEnd:
                    {
                        var p = ((ICQMessageWithPatient)container.GetMessage()).Patient; // Verwende die zuletzt verifizierte Version (wurde mit außerhalb verglichen).
                        return new CQResultContainer() { Success = true, Patient = p };
                    }

                // A lookup without a social security number is answered as a failed result before
                // any adaptor is created. The two skip flags from the query are passed through
                // unchanged.
                case CQContainer.EntryOneofCase.FindPatient:
                    {
                        var p = container.FindPatient.Patient;
                        if (string.IsNullOrEmpty(p.SocialSecurityNumber))
                        {
                            return new CQResultContainer() { Success = false, ErrorText = "Es wurde keine Sozialversicherungsnummer angegeben." };
                        }

                        return await obnotroAdaptorFactory().FindPatient(session, p, container.FindPatient.SkipZpi, container.FindPatient.SkipLocal);
                    }
                // Confirmation first requires an insurance number that is present and accepted by
                // SSNHelper. It then runs a lookup with neither source skipped.
                case CQContainer.EntryOneofCase.ConfirmPatient:
                    {
                        var p = container.ConfirmPatient.Patient;
                        if (string.IsNullOrEmpty(p.SocialSecurityNumber))
                        {
                            return new CQResultContainer() { Success = false, Patient = p, ErrorText = "Es wurde keine Versicherungsnummer angegeben!" };
                        }

                        if (!SSNHelper.IsValid(p.SocialSecurityNumber))
                        {
                            return new CQResultContainer() { Success = false, Patient = p, ErrorText = "Die Versicherungsnummer ist ungültig!" };
                        }

                        var result = await obnotroAdaptorFactory().FindPatient(session, p, skipZpi: false, skipLocal: false);

                        // A not-found answer is mapped to an empty message and therefore counts as
                        // success, because names are compared only when the lookup itself
                        // succeeded. Example: the lookup reports NotFoundMessage with Success
                        // false, so msg is empty and success stays true, and the patient as
                        // entered is confirmed.
                        var msg = result.ErrorText == FindPatientQuery.NotFoundMessage ? string.Empty : result.ErrorText;
                        var success = string.IsNullOrEmpty(msg);
                        if (success && result.Success)
                        {
                            // Family name, given name and insurance number must be exactly equal
                            // under ordinal, case-sensitive comparison. For example, "Maier"
                            // against "MAIER" produces the mismatch message.
                            success = p.FamilyName == result.Patient.FamilyName && p.GivenName == result.Patient.GivenName && p.SocialSecurityNumber == result.Patient.SocialSecurityNumber;
                            if (!success)
                                msg = $"Stammdaten stimmen nicht überein!";
                        }

                        // In every outcome of this branch, the returned patient is the caller's
                        // data, not the record found by the lookup.
                        return new CQResultContainer() { Success = success, Patient = p, ErrorText = msg };
                    }
                case CQContainer.EntryOneofCase.FindDocuments:
                    {
                        var p = container.FindDocuments.Patient;
                        return await obnotroAdaptorFactory().FindDocuments(session, p);
                    }
                case CQContainer.EntryOneofCase.GetDocument:
                    {
                        var uniqueId = container.GetDocument.UniqueId;
                        var p = container.GetDocument.Patient;

                        return await obnotroAdaptorFactory().GetDocument(session, p, uniqueId, container.GetDocument.MimeType);
                    }
                case CQContainer.EntryOneofCase.GetMedications:
                    {
                        var p = container.GetMedications.Patient;
                        return await obnotroAdaptorFactory().GetMedication(session, p);
                    }
                case CQContainer.EntryOneofCase.GetSessionInfo:
                    {
                        // Nur die Session, den Patienten und den Kbs-Info-Status holen => der rest kann ohne jegliche Interaktion vom Client gechecked werden.
                        return new CQResultContainer()
                        {
                            Patient = container.GetSessionInfo.Patient,
                            Session = session,
                            Kbs = await kbsInfoProvider?.Get(session, container.GetMessage().PatientId),
                            Success = true,
                        };
                    }
                // Only the KBS info is returned. No patient or session is attached to this result.
                case CQContainer.EntryOneofCase.GetKbsInfo:
                    {
                        return new CQResultContainer()
                        {
                            Kbs = await kbsInfoProvider?.Get(session, container.GetMessage().PatientId),
                            Success = true,
                        };
                    }

                case CQContainer.EntryOneofCase.GetOptOutStatus:
                    {
                        var p = container.GetOptOutStatus.Patient;
                        return await obnotroAdaptorFactory().GetOptoutStatus(session, p);
                    }
                case CQContainer.EntryOneofCase.GetLogs:
                    {
                        // For the PatientConfirmation case the log query is limited to
                        // ConfirmPatientCommand entries. Every other case passes an empty type
                        // array to the repository.
                        Type[] filter = container.GetLogs.Case == GetLogsQueryCase.PatientConfirmation ? new[] {
                            typeof(ConfirmPatientCommand),
                        } : Array.Empty<Type>();
                        var results = await messageRepository.GetLogs(session, container.GetLogs.Patient, container.GetLogs.IncludeFailed, filter);
                        var result = new CQResultContainer() { Success = true };
                        result.LogEntries.AddRange(results);
                        return result;
                    }

                // As with FindPatient, an empty social security number is rejected locally before
                // any adaptor is created.
                case CQContainer.EntryOneofCase.KbsListQuery:
                    {
                        var patient = container.KbsListQuery.Patient;
                        if (string.IsNullOrEmpty(patient.SocialSecurityNumber))
                        {
                            return new CQResultContainer() { Success = false, ErrorText = "Es wurde keine Sozialversicherungsnummer angegeben." };
                        }
                        return await obnotroAdaptorFactory().KbsListQuery(session, patient);
                    }
                default:
                    throw new NotImplementedException();
            }
        }
    }
}
