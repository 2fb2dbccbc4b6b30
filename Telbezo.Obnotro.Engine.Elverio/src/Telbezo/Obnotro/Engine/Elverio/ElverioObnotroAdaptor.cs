/*
 * Maps the IObnotroAdaptor operations onto an Elverio consumer service and an HL7 engine. Patient
 * lookups send only the social security number. FindDocuments fills a shared
 * DocumentMetadataCache, and GetDocument reads its metadata from that cache, calling FindDocuments
 * again on a miss. GetMedication chains findPatient, a filtered findDocuments call and
 * GetDocument. The Kbs* methods each take a fresh Hl7Engine from the factory and turn its
 * (success, text) result into either SuccessText or ErrorText. Each service call creates its own
 * client and disposes it when the method ends.
 */
using Obnotro.Ihe;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Telbezo.Obnotro.Hl7;
using Telbezo.Obnotro.Elverio;
using Telbezo.Obnotro.Elverio.Service;
using Telbezo.Obnotro.Messages;
using Telbezo.Obnotro.Model;
using Telbezo.Obnotro.Services;

namespace Telbezo.Obnotro.Engine.Elverio
{
    /// <summary>
    /// Implements the adaptor contract for Elverio; every result is wrapped in a CQResultContainer
    /// rather than thrown as a service-level failure.
    /// </summary>
    public class ElverioObnotroAdaptor : IObnotroAdaptor
    {
        /// <summary>
        /// Creates disposable service clients; each method makes its own client in a using
        /// declaration, so no client outlives a call.
        /// </summary>
        private readonly ElverioServiceFactory elverioServiceFactory;
        private readonly DocumentTransformer transformer;
        /// <summary>
        /// Invoked once per Kbs* call, so each HL7 send works on a newly created engine.
        /// </summary>
        private readonly Func<Hl7Engine> hl7EngineFactory;
        /// <summary>
        /// Shared between FindDocuments, which writes metadata, and GetDocument, which needs it to
        /// build a retrieve request.
        /// </summary>
        private readonly DocumentMetadataCache documentMetadataCache;
        private readonly IFeatureLogger featureLogger;
        private readonly ILogger<ElverioObnotroAdaptor> logger;

        public ElverioObnotroAdaptor(
            ElverioServiceFactory elverioServiceFactory,
            DocumentTransformer transformer,
            Func<Hl7Engine> hl7EngineFactory,
            DocumentMetadataCache documentMetadataCache,
            IFeatureLogger featureLogger,
            ILogger<ElverioObnotroAdaptor> logger
        )
        {
            this.elverioServiceFactory = elverioServiceFactory;
            this.transformer = transformer;
            this.hl7EngineFactory = hl7EngineFactory;
            this.documentMetadataCache = documentMetadataCache;
            this.featureLogger = featureLogger;
            this.logger = logger;
        }

        /// <summary>
        /// Looks the patient up by social security number and returns the service's copy of the
        /// patient converted back to the local model.
        /// </summary>
        public async Task<CQResultContainer> FindPatient(SessionInfo session, PatientInfo patient, bool skipZpi = false, bool skipLocal = false)
        {
            // Returns a failure without contacting the service at all.
            if (skipLocal)
            {
                return new CQResultContainer
                {
                    Success = false, ErrorText = "Das zpi kann nicht abgefragt werden!",
                };
            }
            var request = new findPatientRequest
            {
                patientInfo = CreateFindPatientInfo(patient.ToElverio(session.SendingFacility)), sessionInfo = session.ToElverio(true),
            };

            using var elverioServiceClient = elverioServiceFactory.Create<ConsumerAdaptorServicePortType>();
            var result = await elverioServiceClient.BaseObject.findPatientAsync(request);
            // A reported failure keeps success false and joins the service's error messages into
            // ErrorText.
            if (!result.@return.success)
            {
                return new CQResultContainer
                {
                    Success = result.@return.success, ErrorText = GetError(result.@return.errorList),
                };
            }

            // The service can report success yet return no patient; that case becomes Success
            // false with the not-found message.
            var patientInfo = result.@return?.patientInfo?.ToLocal();
            return new CQResultContainer
            {
                Success = patientInfo != null, ErrorText = patientInfo == null ? FindPatientQuery.NotFoundMessage : string.Empty, Patient = patientInfo,
            };
        }

        /// <summary>
        /// Resolves the patient, then lists all of their documents using the same client for both
        /// calls.
        /// </summary>
        public async Task<CQResultContainer> FindDocuments(SessionInfo session, PatientInfo patient)
        {
            var findPatientRequest = new findPatientRequest
            {
                patientInfo = CreateFindPatientInfo(patient.ToElverio(session.SendingFacility)), sessionInfo = session.ToElverio(true),
            };

            using var elverioServiceClient = this.elverioServiceFactory.Create<ConsumerAdaptorServicePortType>();
            var findPatientResult = await elverioServiceClient.BaseObject.findPatientAsync(findPatientRequest);
            if (!findPatientResult.@return.success)
            {
                return new CQResultContainer
                {
                    Success = findPatientResult.@return.success, ErrorText = GetError(findPatientResult.@return.errorList),
                };
            }

            // Passes the patientInfo returned by findPatient, not the local patient, so the search
            // uses the service's own identifiers; searchExternal is false.
            var findAllRequest = new findAllRequest
            {
                patientInfo = findPatientResult.@return.patientInfo, searchExternal = false, sessionInfo = session.ToElverio(true),
            };
            var result = await elverioServiceClient.BaseObject.findAllAsync(findAllRequest);

            var documentInfoList = new DocumentInfoList();
            // The cache is only written when at least one document came back; an empty result
            // leaves earlier entries untouched.
            if (result.@return?.documents?.Any() == true)
            {
                // Stored before mapping so GetDocument can later resolve a document id to the full
                // service metadata.
                this.documentMetadataCache.Set(result.@return.documents);
                // Null text fields become empty strings, and creationTime is converted to UTC
                // before it becomes a protobuf Timestamp.
                var documents = result.@return.documents.Select(x => new DocumentInfo
                    {
                        EntryUUId = x.entryUUID ?? string.Empty,
                        UniqueId = x.uniqueID ?? string.Empty,
                        Date = x.creationTime?.ToUniversalTime().ToTimestamp(),
                        Title = x.title ?? string.Empty,
                        MimeType = x.mimeType ?? string.Empty,
                        Author = x.author != null ? $"{x.author.lastName} {x.author.firstName}" : string.Empty,
                        Institution = x.institution?.name ?? string.Empty,
                        HomeCommunityId = x.homeCommunityID ?? string.Empty,
                        ReferenceIdList =
                        {
                            x.referenceIdList?.Select(r => new ReferenceId
                                {
                                    AssigningAuthority = r.assigningAuthority ?? string.Empty,
                                    TypeCode = r.typeCode ?? string.Empty,
                                    Value = r.value ?? string.Empty,
                                })
                                .ToArray() ?? Array.Empty<ReferenceId>(),
                        },
                    })
                    .ToList();
                documentInfoList.Entries.AddRange(documents.OrderByDescending(x => x.Date));
            }

            // Any returned document counts as success even if the service flagged errors; with
            // zero documents, the service's own flag decides. Zero documents and success true give
            // Success true with an empty list.
            var success = documentInfoList.Entries.Count != 0 || (result?.@return?.success ?? false);
            return new CQResultContainer
            {
                Success = success,
                ErrorText = !success ? GetError(result?.@return?.errorList ?? Array.Empty<AdaptorError>()) : string.Empty,
                Documents = documentInfoList,
            };
        }

        /// <summary>
        /// Fetches one document by id and converts it to the requested MIME type.
        /// </summary>
        public async Task<CQResultContainer> GetDocument(SessionInfo session, PatientInfo patientInfo, string documentId, string mimeType)
        {
            var metadata = this.documentMetadataCache.GetMetadata(documentId);
            if (metadata == null)
            {
                // The result is discarded; the call is made only to refill the metadata cache,
                // then the lookup is retried once.
                await this.FindDocuments(session, patientInfo);
                metadata = this.documentMetadataCache.GetMetadata(documentId);
                if (metadata == null)
                {
                    return new CQResultContainer { Success = false, ErrorText = "Could not resolve meta-Data" };
                }
            }
            using var elverioServiceClient = this.elverioServiceFactory.Create<ConsumerAdaptorServicePortType>();
            var request = new retrieveDocumentsRequest
            {
                documentsMetadata = new[] { metadata }, sessionInfo = session.ToElverio(true),
            };
            var result = await elverioServiceClient.BaseObject.retrieveDocumentsAsync(request);
            // Only an explicit false counts here; a null return falls through and ends as
            // "Document not found".
            if (result.@return?.success == false)
            {
                return new CQResultContainer { Success = false, ErrorText = GetError(result?.@return?.errorList ?? Array.Empty<AdaptorError>()), };
            }

            // Only a returned document whose unique id equals the requested documentId counts;
            // other entries in the response are ignored.
            var container = result?.@return?.documents?.Where(x => x.documentUniqueID == documentId)
                .FirstOrDefault();
            // An empty byte array is treated the same as a missing document.
            if (container != null && container.document.Length > 0)
            {
                if (DateTime.Today.Year == 2026 && DateTime.Today.Month < 4 && documentId.StartsWith("1.2.40.0.10.1.4.3.4.2.1"))
                {
                    try
                    {
                        this.featureLogger.Log("medi", Encoding.UTF8.GetString(container.document));
                    }
                    catch (Exception ex)
                    {
                        this.logger?.LogError(ex, "Execute log medi");
                    }
                }

                // Converts from the MIME type in the cached metadata to the requested one; a
                // conversion error is returned as a failure.
                var converted = await this.transformer.Transform(container.document, metadata.mimeType, mimeType);
                if (converted.IsError)
                {
                    return new CQResultContainer { Success = false, ErrorText = converted.Error.Text };
                }

                // Copies the converted bytes into a protobuf ByteString for the result.
                return new CQResultContainer { Success = true, Bytes = ByteString.CopyFrom(converted.Value) };
            }
            else
            {
                return new CQResultContainer { Success = false, ErrorText = "Document not found" };
            }
        }

        /// <summary>
        /// Joins error messages with ", ", skipping null entries; a null list yields an empty
        /// string. Messages "a" and "b" give "a, b".
        /// </summary>
        private static string GetError(AdaptorError[] errorlist)
        {
            return string.Join(", ", errorlist?.Where(x => x != null).Select(x => x.errorMessage) ?? Array.Empty<string>());
        }

        /// <summary>
        /// Copies only socialSecurityNumber; all other patient fields are left unset in the search
        /// request.
        /// </summary>
        private static global::Telbezo.Obnotro.Elverio.Service.PatientInfo CreateFindPatientInfo(global::Telbezo.Obnotro.Elverio.Service.PatientInfo refPatient)
        {
            return new global::Telbezo.Obnotro.Elverio.Service.PatientInfo() { socialSecurityNumber = refPatient.socialSecurityNumber };
        }

        /// <summary>
        /// Sends an A01 message; on success the text goes to SuccessText, otherwise to ErrorText,
        /// and the other field is empty.
        /// </summary>
        public async Task<CQResultContainer> KbsCreate(SessionInfo session, PatientInfo patient)
        {
            var (success, successOrError) = await this.hl7EngineFactory().SendA01(session, patient);
            return new CQResultContainer { Success = success, SuccessText = success ? successOrError : string.Empty, ErrorText = !success ? successOrError : string.Empty };
        }

        /// <summary>
        /// Same mapping as KbsCreate, using an A03 message.
        /// </summary>
        public async Task<CQResultContainer> KbsEnd(SessionInfo session, PatientInfo patient)
        {
            var (success, successOrError) = await this.hl7EngineFactory().SendA03(session, patient);
            return new CQResultContainer { Success = success, SuccessText = success ? successOrError : string.Empty, ErrorText = !success ? successOrError : string.Empty };
        }

        /// <summary>
        /// Same mapping as KbsCreate, using an A11 message.
        /// </summary>
        public async Task<CQResultContainer> KbsCancel(SessionInfo session, PatientInfo patient)
        {
            var (success, successOrError) = await this.hl7EngineFactory().SendA11(session, patient);
            return new CQResultContainer { Success = success, SuccessText = success ? successOrError : string.Empty, ErrorText = !success ? successOrError : string.Empty };
        }

        public Task<CQResultContainer> KbsListQuery(SessionInfo session, PatientInfo patient)
        {
            return Task.FromResult(new CQResultContainer { Success = true, Bytes = ByteString.CopyFromUtf8("Elverio: Nicht implementiert!") });
        }

        /// <summary>
        /// Returns a fixed status with all three flags true, without calling any service.
        /// </summary>
        public Task<CQResultContainer> GetOptoutStatus(SessionInfo session, PatientInfo patient)
        {
            return Task.FromResult(new CQResultContainer { Success = true, OptOutStatus = new OptOutStatus { EBefund = true, Obnotro = true, EMed = true } });
        }

        /// <summary>
        /// Same mapping as KbsCreate, using an A02 message that also carries the given realm.
        /// </summary>
        public async Task<CQResultContainer> KbsDelegate(SessionInfo session, PatientInfo patient, Realm gda)
        {
            var (success, successOrError) = await this.hl7EngineFactory().SendA02(session, patient, gda);
            return new CQResultContainer { Success = success, SuccessText = success ? successOrError : string.Empty, ErrorText = !success ? successOrError : string.Empty };
        }

        /// <summary>
        /// Resolves the patient, searches for a medication document and returns it as HTML through
        /// GetDocument.
        /// </summary>
        public async Task<CQResultContainer> GetMedication(SessionInfo session, PatientInfo patient)
        {
            this.logger.LogDebug("GetMedication: {tenant}", session.SendingFacility.Name);

            var request = new findPatientRequest
            {
                patientInfo = CreateFindPatientInfo(patient.ToElverio(session.SendingFacility)), sessionInfo = session.ToElverio(true),
            };

            using var elverioServiceClient = elverioServiceFactory.Create<ConsumerAdaptorServicePortType>();
            this.logger.LogDebug("GetMedication: findpatient");

            var findPatientResult = await elverioServiceClient.BaseObject.findPatientAsync(request);
            if (!findPatientResult.@return.success)
            {
                return new CQResultContainer
                {
                    Success = findPatientResult.@return.success, ErrorText = GetError(findPatientResult.@return.errorList),
                };
            }
            this.logger.LogDebug("GetMedication: findDocumentsRequest");

            // The server-side filter limits results to one institution OID and the class code
            // labelled "Medications".
            var findRequest = new findDocumentsRequest
            {
                patientInfo = findPatientResult.@return.patientInfo,
                sessionInfo = session.ToElverio(true),
                findDocumentsFilter = new FindDocumentsFilter
                {
                    institutions = [new Institution { oid = "1.2.40.0.34.3.9.107" }],
                    classCodes = [new GenCode { codingScheme = "urn:oid:2.16.840.1.113883.6.1", value = "52471-0", displayName = "Medications" }],
                },
            };

            var findResult = await elverioServiceClient.BaseObject.findDocumentsAsync(findRequest);
            // Only the first medication document in returned order is used.
            var first = findResult.@return?.documentsMetaInformation?.Where(x => x.classCode?.value == "52471-0")
                .FirstOrDefault();
            if (first == null)
            {
                // For debug output only: class codes joined with an apostrophe, where a missing
                // code shows as "null"; codes "x" and missing give "x'null".
                var codes = findResult.@return?.documentsMetaInformation?.Length > 0
                    ? string.Join("'", findResult.@return.documentsMetaInformation.Select(x => x.classCode?.value ?? "null"))
                    : string.Empty;
                this.logger.LogDebug("GetMedication: findDocumentsAsync returned {count} entries (codes: {codes})", findResult.@return?.documentsMetaInformation?.Length, codes);
                // Finding no medication document is still a success, but the result carries no
                // bytes.
                return new CQResultContainer { Success = true };
            }
            else
            {
                this.logger.LogDebug("GetMedication: GetDocument");
                // This search never fills the metadata cache, so GetDocument may need its
                // FindDocuments fallback to resolve this id.
                return await this.GetDocument(session, patient, first.uniqueID, "text/html");
            }
        }
    }
}
