/*
 * Serves patient lookup, document listing and retrieval, contact-confirmation (KBS) handling and
 * opt-out status queries through IHE client calls. Most operations take the same path: get an
 * assertion from a provider, resolve the session's endpoints through the injected function, create
 * a named HttpClient, call a client extension, and turn any error into a CQResultContainer with
 * Success false and the error text. FindDocuments fills the shared DocumentMetadataCache, and
 * GetDocument reads it for ordinary document ids, so listing must come before retrieving those
 * documents. KbsCreate, KbsDelegate and KbsCancel first call GetCurrentKB to find the active
 * confirmation.
 */
using System.Text;
using Obnotro.Ihe;
using Obnotro.Ihe.Iti18;
using Obnotro.Ihe.Iti18.Model;
using Obnotro.Ihe.Iti43;
using Obnotro.Ihe.Kbs;
using Obnotro.Ihe.Kbs.Model;
using Obnotro.Ihe.Pap;
using Obnotro.Ihe.Pharm1;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Microsoft.Extensions.Logging;
using Telbezo.Obnotro.Messages;
using Telbezo.Obnotro.Model;
using Telbezo.Obnotro.Services;
using DocumentInfo = Telbezo.Obnotro.Model.DocumentInfo;

namespace Telbezo.Obnotro.Engine;

public class IheObnotroAdaptor : IObnotroAdaptor
{
    /// <summary>
    /// Maps a session to its endpoint set. It is called on every request, so sessions can use
    /// different endpoints and the adaptor stores none of them.
    /// </summary>
    private readonly Func<SessionInfo, IIheEndpoints> _endpointProvider;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly IHcpAssertionProvider _hcpAssertionProvider;
    /// <summary>
    /// Used only when GetDocument fetches the immunisation pseudo-document; every other call uses
    /// the HCP assertion provider.
    /// </summary>
    private readonly IEImpfAssertionProvider _eImpfAssertionProvider;
    /// <summary>
    /// Fallback source in FindPatient, used when the ZPI lookup is skipped or finds nothing.
    /// </summary>
    private readonly ILocalPdqPersonProvider _localPdqPersonProvider;
    /// <summary>
    /// Tried first in FindPatient, and the only source of the bPK that KbsCreate, KbsDelegate and
    /// GetOptoutStatus pass on to the services.
    /// </summary>
    private readonly IZpiPdqPersonProvider _zpiPdqPersonProvider;
    /// <summary>
    /// FindDocuments writes to it and GetDocument reads from it, for every id other than the two
    /// pseudo-documents.
    /// </summary>
    private readonly DocumentMetadataCache _documentMetadataCache;
    private readonly DocumentTransformer _transformer;
    private readonly IFeatureLogger _featureLogger;
    private readonly ILogger<IheObnotroAdaptor> _logger;

    /// <summary>
    /// Name of the HttpClient that each operation creates and disposes within the call.
    /// </summary>
    public const string HttpClientName = "ihe";
    /// <summary>
    /// Pseudo-document ids. FindDocuments lists them beside the real documents, and GetDocument
    /// routes them to the EMed or EHealth endpoint and resolves their metadata with a Pharm1 query
    /// rather than the cache.
    /// </summary>
    private const string MediId = "medi";
    private const string ImpfId = "impf";

    public IheObnotroAdaptor(
        Func<SessionInfo, IIheEndpoints> endpointProvider,
        IHttpClientFactory httpClientFactory,
        IHcpAssertionProvider hcpAssertionProvider,
        IEImpfAssertionProvider eImpfAssertionProvider,
        ILocalPdqPersonProvider localPdqPersonProvider,
        IZpiPdqPersonProvider zpiPdqPersonProvider,
        DocumentMetadataCache documentMetadataCache,
        DocumentTransformer transformer,
        IFeatureLogger featureLogger,
        ILogger<IheObnotroAdaptor> logger)
    {
        _endpointProvider = endpointProvider;
        _httpClientFactory = httpClientFactory;
        _hcpAssertionProvider = hcpAssertionProvider;
        _eImpfAssertionProvider = eImpfAssertionProvider;
        _localPdqPersonProvider = localPdqPersonProvider;
        _zpiPdqPersonProvider = zpiPdqPersonProvider;
        _documentMetadataCache = documentMetadataCache;
        _transformer = transformer;
        _featureLogger = featureLogger;
        _logger = logger;
    }

    /// <summary>
    /// Returns a list that starts with the medication-list and immunisation-status entries,
    /// followed by each document the Befunde endpoint reports for the patient's SSN. The raw
    /// metadata is then cached so GetDocument can resolve these ids. An assertion or query error
    /// returns before anything is added to the list or cache.
    /// </summary>
    public async Task<CQResultContainer> FindDocuments(
        SessionInfo session,
        PatientInfo patient)
    {
        _logger.LogDebug(nameof(FindDocuments));
        var assertion = await _hcpAssertionProvider.Get(session);
        if (assertion.IsError)
        {
            return new CQResultContainer
            {
                Success = false,
                ErrorText = assertion.Error.Text
            };
        }

        using var client = _httpClientFactory.CreateClient(HttpClientName);
        var endpoints = _endpointProvider(session);
        var documents = await client.QueryDocuments(endpoints.Befunde, assertion.Value, patient.SocialSecurityNumber, _logger);
        if (documents.IsError)
        {
            return new CQResultContainer
            {
                Success = false,
                ErrorText = documents.Error.Text
            };
        }

        var documentInfos = new DocumentInfoList();
        documentInfos.Entries.Add(new DocumentInfo
        {
            Title = "Medikationsliste",
            Institution = "e-Medikation",
            MimeType = "text/xml",
            EntryUUId = MediId,
            UniqueId = MediId
        });
        documentInfos.Entries.Add(new DocumentInfo
        {
            Title = "Immunisierungsstatus",
            Institution = "e-Impfpass",
            MimeType = "text/xml",
            EntryUUId = ImpfId,
            UniqueId = ImpfId
        });
        documentInfos.Entries.AddRange(documents.Value.Select(x => x.ToLocal()));
        _documentMetadataCache.Set(documents.Value);

        return new CQResultContainer
        {
            Success = true,
            Documents = documentInfos
        };
    }

    /// <summary>
    /// Looks the patient up by SSN, trying ZPI first and the local provider second, and returns the
    /// mapped person or a not-found error. Provider errors are only logged as warnings, so a failed
    /// ZPI lookup still falls through to the local one.
    /// </summary>
    public async Task<CQResultContainer> FindPatient(
        SessionInfo session,
        PatientInfo patient, 
        bool skipZpi = false, 
        bool skipLocal = false)
    {
        _logger.LogDebug(nameof(FindPatient));

        PatientInfo? resultPatient = null;

        if (!skipZpi)
        {
            var result = await _zpiPdqPersonProvider.Get(session, patient.SocialSecurityNumber);
            if (result.IsError)
            {
                _logger.LogWarning("zpiPdqPersonProvider {ssn}, {error}", patient.SocialSecurityNumber, result.Error.Text);
            }
            else if (result.Value.Ids.Count > 0)
            {
                // A ZPI answer counts only if it carries at least one id. An empty answer leaves
                // resultPatient null, so the local provider is tried next.
                resultPatient = result.Value.ToLocal();
            }
        }
        
        // The local result is accepted without the id check. It can therefore yield a patient
        // whose SocialSecurityNumber is null when no SSN id is present.
        if (!skipLocal && resultPatient == null)
        {
            var result = await _localPdqPersonProvider.Get(session, patient.SocialSecurityNumber);
            if (result.IsError)
            {
                _logger.LogWarning("localPdqPersonProvider {ssn}, {error}", patient.SocialSecurityNumber, result.Error.Text);
            }
            else
            {
                resultPatient = result.Value.ToLocal();
            }
        }
        
        // Reached when both lookups were skipped, failed or came back empty.
        if (resultPatient == null)
        {
            return new CQResultContainer
            {
                Success = false,
                ErrorText = "Patient konnte nicht gefunden werden!"
            };
        }

        _logger.LogDebug("FindPatient success: {success}", resultPatient != null);
        return new CQResultContainer
        {
            Success = resultPatient != null,
            ErrorText = resultPatient == null ? FindPatientQuery.NotFoundMessage : string.Empty,
            Patient = resultPatient
        };
    }

    /// <summary>
    /// Fetches one document and converts it from its stored MIME type to the requested one. For
    /// example, documentId "impf" uses the e-Impf assertion and the EHealth endpoint, then takes
    /// the first Pharm1 metadata entry. Any id other than "medi" or "impf" uses the HCP assertion,
    /// the Befunde endpoint and the cached metadata.
    /// </summary>
    public async Task<CQResultContainer> GetDocument(
        SessionInfo session,
        PatientInfo patient,
        string documentId,
        string mimeType)
    {
        _logger.LogDebug(nameof(GetDocument));
        var assertion = documentId == ImpfId
            ? await _eImpfAssertionProvider.Get(session)
            : await _hcpAssertionProvider.Get(session);
        if (assertion.IsError)
        {
            return new CQResultContainer
            {
                Success = false,
                ErrorText = assertion.Error.Text
            };
        }

        using var client = _httpClientFactory.CreateClient(HttpClientName);
        var endpoint = documentId switch
        {
            MediId => _endpointProvider(session).EMed,
            ImpfId => _endpointProvider(session).EHealth,
            _ => _endpointProvider(session).Befunde,
        };

        DocumentMetadata? metadata;
        if (documentId == MediId
            || documentId == ImpfId)
        {
            var pharmResult = await client.QueryPharm1(endpoint, assertion.Value, patient.SocialSecurityNumber, _logger);
            if (pharmResult.IsError)
            {
                return new CQResultContainer
                {
                    Success = false,
                    ErrorText = pharmResult.Error.Text
                };
            }

            // Only the first Pharm1 entry is used. An empty result gives null, which ends in the
            // metadata error below.
            metadata = pharmResult.Value.FirstOrDefault();
        }
        else
        {
            // Needs an earlier FindDocuments for this patient. An id the cache does not return
            // ends in the metadata error.
            metadata = _documentMetadataCache.GetMetadata(documentId);
        }
        
        if (metadata == null)
        {
            return new CQResultContainer
            {
                Success = false,
                ErrorText = "Could not resolve metadata"
            };
        }

        var result = await client.RetrieveDocument(endpoint, assertion.Value, metadata, _logger);
        if (result.IsError)
        {
            return new CQResultContainer
            {
                Success = false,
                ErrorText = result.Error.Text
            };
        }

        // An empty body is rejected before encoding, so the transformer never receives zero bytes
        // from this path.
        if (string.IsNullOrEmpty(result.Value))
        {
            return new CQResultContainer
            {
                Success = false,
                ErrorText = "xml empty"
            };
        }

        var xmlBytes = Encoding.UTF8.GetBytes(result.Value);

        // The raw medication XML goes to the feature logger only for the medication
        // pseudo-document and only within the calendar window coded below. A logging exception is
        // caught and logged, so retrieval carries on.
        var now = DateTime.Today;
        if (now.Year == 2026
            && now.Month < 4
            && documentId == MediId
            && xmlBytes != null)
        {
            try
            {
                _featureLogger.Log(MediId, Encoding.UTF8.GetString(xmlBytes));
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Execute log medi");
            }
        }
        
        // The source format comes from the resolved metadata, not from the caller. The caller's
        // mimeType is the target format, for example text/html when called from GetMedication.
        var transformResult = await _transformer.Transform(xmlBytes!, metadata.MimeType, mimeType);
        if (transformResult.IsError)
        {
            return new CQResultContainer
            {
                Success = false,
                ErrorText = transformResult.Error.Text
            };
        }

        var bytes = ByteString.CopyFrom(transformResult.Value);

        return new CQResultContainer
        {
            Success = true,
            Bytes = bytes
        };
    }

    /// <summary>
    /// Cancels the patient's active contact confirmation using the TRID that GetCurrentKB supplies.
    /// An empty list or a list with no ACTIVE entry ends with that method's error text, and
    /// CancelKb is never called.
    /// </summary>
    public async Task<CQResultContainer> KbsCancel(SessionInfo session, PatientInfo patient)
    {
        _logger.LogDebug(nameof(KbsCancel));

        var assertionResult = await _hcpAssertionProvider.Get(session);
        if (assertionResult.IsError)
        {
            _logger.LogWarning("failed to get assertion");
            return CQResultContainer.CreateError(assertionResult.Error.Text);
        }

        var kbResult = await GetCurrentKB(session, patient, assertionResult.Value);
        if (kbResult.IsError)
        {
            return new CQResultContainer
            {
                Success = false,
                ErrorText = kbResult.Error.Text
            };
        }

        var trId = kbResult.Value;
        var settings = _endpointProvider(session);

        using var client = _httpClientFactory.CreateClient(HttpClientName);
        var result = await client.CancelKb(
            assertionResult.Value,
            settings.Kbs,
            trId
        );

        if (result.IsError)
        {
            return new CQResultContainer
            {
                Success = false,
                ErrorText = result.Error.Text
            };
        }

        return new CQResultContainer
        {
            Success = true
        };
    }

    /// <summary>
    /// Issues a new contact confirmation unless an active one already exists; an existing one is
    /// reported as success with a notice. Any GetCurrentKB error, including a failed list query, is
    /// treated as no confirmation present, so creation goes ahead. The ZPI bPK is required, and an
    /// empty bPK stops the method before IssueKb.
    /// </summary>
    public async Task<CQResultContainer> KbsCreate(SessionInfo session, PatientInfo patient)
    {
        _logger.LogDebug(nameof(KbsCreate));

        var assertionResult = await _hcpAssertionProvider.Get(session);
        if (assertionResult.IsError)
        {
            _logger.LogWarning("failed to get assertion");
            return CQResultContainer.CreateError(assertionResult.Error.Text);
        }

        var currentKB = await GetCurrentKB(session, patient, assertionResult.Value);
        if (!currentKB.IsError
            && !string.IsNullOrEmpty(currentKB.Value))
        {
            return new CQResultContainer
            {
                Success = true,
                SuccessText = "Eine Kontaktbestätigung ist bereits vorhanden."
            };
        }

        var settings = _endpointProvider(session);

        using var client = _httpClientFactory.CreateClient(HttpClientName);
        var zpiPatienResult = await _zpiPdqPersonProvider.Get(session, patient.SocialSecurityNumber);
        if (zpiPatienResult.IsError)
        {
            return new CQResultContainer
            {
                Success = false,
                ErrorText = zpiPatienResult.Error.Text
            };
        }

        if (string.IsNullOrEmpty(zpiPatienResult.Value.BPk))
        {
            return new CQResultContainer
            {
                Success = false,
                ErrorText = "Es konnte keine bPk ermittelt werden."
            };
        }

        var result = await client.IssueKb(
            assertionResult.Value,
            settings.Kbs,
            zpiPatienResult.Value.BPk,
            IdentMethod.PIM103,
            TRType.K101);

        if (result.IsError)
        {
            return new CQResultContainer
            {
                Success = false,
                ErrorText = result.Error.Text
            };
        }

        return new CQResultContainer
        {
            Success = true
        };
    }

    /// <summary>
    /// Runs the same checks as KbsCreate, but delegates the confirmation to the given provider
    /// realm by passing its Oid together with the ZPI bPK.
    /// </summary>
    public async Task<CQResultContainer> KbsDelegate(SessionInfo session, PatientInfo patient, Realm gda)
    {
        _logger.LogDebug(nameof(KbsCreate));

        var assertionResult = await _hcpAssertionProvider.Get(session);
        if (assertionResult.IsError)
        {
            _logger.LogWarning("failed to get assertion");
            return CQResultContainer.CreateError(assertionResult.Error.Text);
        }

        var currentKB = await GetCurrentKB(session, patient, assertionResult.Value);
        if (!currentKB.IsError
            && !string.IsNullOrEmpty(currentKB.Value))
        {
            return new CQResultContainer
            {
                Success = true,
                SuccessText = "Eine Kontaktbestätigung ist bereits vorhanden."
            };
        }

        var settings = _endpointProvider(session);

        using var client = _httpClientFactory.CreateClient(HttpClientName);
        var zpiPatienResult = await _zpiPdqPersonProvider.Get(session, patient.SocialSecurityNumber);
        if (zpiPatienResult.IsError)
        {
            return new CQResultContainer
            {
                Success = false,
                ErrorText = zpiPatienResult.Error.Text
            };
        }

        if (string.IsNullOrEmpty(zpiPatienResult.Value.BPk))
        {
            return new CQResultContainer
            {
                Success = false,
                ErrorText = "Es konnte keine bPk ermittelt werden."
            };
        }

        var result = await client.DelegateKb(
            assertionResult.Value,
            settings.Kbs,
            zpiPatienResult.Value.BPk,
            gda.Oid);

        if (result.IsError)
        {
            return new CQResultContainer
            {
                Success = false,
                ErrorText = result.Error.Text
            };
        }

        return new CQResultContainer
        {
            Success = true
        };
    }

    /// <summary>
    /// Ends the confirmation directly by the patient's SSN. Unlike cancel, it does not look up the
    /// active TRID first.
    /// </summary>
    public async Task<CQResultContainer> KbsEnd(SessionInfo session, PatientInfo patient)
    {
        _logger.LogDebug(nameof(KbsEnd));
        var assertion = await _hcpAssertionProvider.Get(session);
        if (assertion.IsError)
        {
            return new CQResultContainer
            {
                Success = false,
                ErrorText = assertion.Error.Text
            };
        }

        var settings = _endpointProvider(session);
        using var client = _httpClientFactory.CreateClient(HttpClientName);

        var result = await client.EndKb(
            assertion.Value,
            settings.Kbs,
            patient.SocialSecurityNumber,
            _logger);

        if (result.IsError)
        {
            return new CQResultContainer
            {
                Success = false,
                ErrorText = result.Error.Text
            };
        }

        return new CQResultContainer
        {
            Success = true
        };
    }

    /// <summary>
    /// Returns the confirmation list as UTF-8 text bytes, one line per entry in the form "-
    /// status;id;type". For example, two entries give two lines joined by Environment.NewLine. An
    /// empty list gives a fixed no-data message instead.
    /// </summary>
    public async Task<CQResultContainer> KbsListQuery(SessionInfo session, PatientInfo patient)
    {
        _logger.LogDebug(nameof(KbsListQuery));

        var assertion = await _hcpAssertionProvider.Get(session);
        if (assertion.IsError)
        {
            return CQResultContainer.CreateError(assertion.Error.Text);
        }

        var settings = _endpointProvider(session);

        using var client = _httpClientFactory.CreateClient(HttpClientName);
        var result = await client.ListKb(settings.Kbs, assertion.Value, patient.SocialSecurityNumber, _logger);
        if (result.IsError)
        {
            return CQResultContainer.CreateError(result.Error.Text);
        }

        var text = result.Value.Length > 0
            ? string.Join(Environment.NewLine, result.Value.Select(x => $"- {x.TRStatus};{x.TRID};{x.TRType}"))
            : "keine Daten gefunden";

        return new CQResultContainer
        {
            Success = true,
            Bytes = ByteString.CopyFromUtf8(text)
        };
    }

    /// <summary>
    /// The ZPI lookup runs before the assertion, so a failed person lookup returns without
    /// requesting an assertion. The bPK it yields is the key for the opt-out query on the PapGda
    /// endpoint, and the three returned flags are copied into the result.
    /// </summary>
    public async Task<CQResultContainer> GetOptoutStatus(SessionInfo session, PatientInfo patient)
    {
        var zpiPatient = await _zpiPdqPersonProvider.Get(session, patient.SocialSecurityNumber);
        if (zpiPatient.IsError)
        {
            return CQResultContainer.CreateError(zpiPatient.Error.Text);
        }
        
        var assertion = await _hcpAssertionProvider.Get(session);
        if (assertion.IsError)
        {
            return CQResultContainer.CreateError(assertion.Error.Text);
        }

        var settings = _endpointProvider(session);

        using var client = _httpClientFactory.CreateClient(HttpClientName);
        var result = await client.GetOptStatus(zpiPatient.Value.BPk, assertion.Value, settings.PapGda, _logger);
        if (result.IsError)
        {
            return CQResultContainer.CreateError(result.Error.Text);
        }

        return new CQResultContainer
        {
            Success = true,
            OptOutStatus = new OptOutStatus
            {
                EBefund = result.Value.EBefund, 
                Obnotro = result.Value.Obnotro, 
                EMed = result.Value.EMed,
            }
        };
    }

    /// <summary>
    /// Returns the TRID of the first ACTIVE entry in the patient's confirmation list. It returns an
    /// error when the query fails, the list is empty, or no entry is ACTIVE. Callers decide what an
    /// error means: KbsCancel reports it, while KbsCreate and KbsDelegate treat it as no
    /// confirmation.
    /// </summary>
    private async Task<ValueOrError<string>> GetCurrentKB(
        SessionInfo session, 
        PatientInfo patient,
        string assertion)
    {
        _logger.LogDebug(nameof(GetCurrentKB));
        using var client = _httpClientFactory.CreateClient(HttpClientName);

        var listResult = await client.ListKb(_endpointProvider(session).Kbs, assertion, patient.SocialSecurityNumber, _logger);
        if (listResult.IsError)
        {
            return listResult.Error;
        }

        if (listResult.Value.Length == 0)
        {
            _logger.LogInformation("query succeeded, but got no values");
            return new ErrorResponse("Es gibt keine Einträge in der Kontaktbestätigungsliste.");
        }

        var trId = listResult.Value
            .Where(x => x.TRStatus == "ACTIVE")
            .Select(x => x.TRID)
            .FirstOrDefault();

        if (string.IsNullOrEmpty(trId))
        {
            // Logs each distinct status once; statuses A, B, A are logged as "A,B".
            _logger.LogInformation(
                "no active kbs, got result '{status}'",
                string.Join(",", listResult.Value.Select(x => x.TRStatus).Distinct())
            );

            return new ErrorResponse("Es gibt keine aktive Kontaktbestätigung");
        }

        return trId;
    }
    /// <summary>
    /// The DocumentInfo is built only to supply its UniqueId, which is MediId. The call is
    /// therefore GetDocument for the medication pseudo-document with text/html as the target
    /// format.
    /// </summary>
    public Task<CQResultContainer> GetMedication(SessionInfo session, PatientInfo patient)
    {
        _logger.LogDebug(nameof(GetMedication));
        var metadata = new DocumentInfo
        {
            Title = "Medikationsliste",
            Institution = "e-Medikation",
            MimeType = "text/xml",
            EntryUUId = MediId,
            UniqueId = MediId
        };

        // The medication list is returned as HTML, like any document shown in the viewer.
        return GetDocument(session, patient, metadata.UniqueId, "text/html");
    }
}
