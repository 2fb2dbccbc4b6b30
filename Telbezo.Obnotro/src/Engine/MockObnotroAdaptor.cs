/*
 * Adaptor that answers queries from configuration and local files instead of a remote system. Each
 * operation except KbsListQuery and GetOptoutStatus first waits _delay milliseconds, then returns
 * a failure when _failMode is set. FindDocuments reads CDA XML files from a per-patient folder and
 * builds document metadata whose UniqueId is the file path. GetDocument then reads that path and
 * converts it through DocumentTransformer, and GetMedication reuses GetDocument. FindPatient
 * matches against a configured patient list; the Kbs operations and opt-out status return fixed
 * successful results.
 */
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Telbezo.Obnotro.Messages;
using Telbezo.Obnotro.Model;
using Telbezo.Obnotro.Services;

namespace Telbezo.Obnotro.Engine
{
    public class MockObnotroAdaptor : IObnotroAdaptor
    {
        /// <summary>
        /// When true, every delaying operation returns FailedResult in place of its normal result.
        /// </summary>
        private bool _failMode;
        /// <summary>
        /// Milliseconds each delaying operation waits before answering.
        /// </summary>
        private int _delay = 200;
        private readonly ILogger<MockObnotroAdaptor> _logger;
        private readonly IConfiguration _configuration;
        private readonly DocumentTransformer _transformer;

        public MockObnotroAdaptor(ILogger<MockObnotroAdaptor> logger, IConfiguration configuration, DocumentTransformer transformer)
        {
            _failMode = false;

            _logger = logger;
            _configuration = configuration;
            _transformer = transformer;
        }

        /// <summary>
        /// Shared failure result for fail mode, missing configuration and unexpected exceptions; it
        /// logs a warning on every call.
        /// </summary>
        private CQResultContainer FailedResult()
        {
            _logger.LogWarning("Failure due to chaos monkey-");
            return new CQResultContainer()
            {
                Success = false,
                ErrorText = "Chaos Monkey: Es ist ein Fehler aufgetreten."
            };
        }

        /// <summary>
        /// Lists documents for the patient's folder; any error outside XML parsing turns into
        /// FailedResult instead of an exception.
        /// </summary>
        public async Task<CQResultContainer> FindDocuments(SessionInfo session, PatientInfo patient)
        {
            await Task.Delay(_delay);

            if (_failMode)
                return FailedResult();

            try
            {
                // An unset document path is treated as failure, not as an empty list.
                string documentPath = _configuration.GetValue<string>("ObnotroEndpoints:Demo:DocumentPath");
                if (string.IsNullOrEmpty(documentPath))
                    return FailedResult();

                // The folder is named after the social security number. A null number makes
                // Path.Combine throw, which the outer catch turns into FailedResult.
                string patientPath = Path.Combine(documentPath, patient.SocialSecurityNumber);
                // If no folder exists for this patient, the first subdirectory GetDirectories
                // returns is used, so any patient gets documents while at least one folder exists.
                // A missing documentPath makes GetDirectories throw, which also ends in
                // FailedResult.
                if (!Directory.Exists(patientPath))
                {
                    var pathList = new DirectoryInfo(documentPath)
                                        .GetDirectories()
                                        .Select(x => x.FullName);

                    patientPath = pathList.FirstOrDefault();

                    if (string.IsNullOrEmpty(patientPath))
                        return FailedResult();
                }

                // Only top-level *.xml files are read, not subfolders.
                var files = Directory.GetFiles(patientPath, "*.xml");

                var result = new DocumentInfoList();

                // A parse error stops the remaining files, but entries already added are kept and
                // the call still reports success.
                try
                {
                    foreach (var doc in files)
                    {
                        var cdaDoc = System.Xml.Linq.XElement.Load(doc);

                        // retrieve document author
                        var author = cdaDoc.Descendants()
                                            .FirstOrDefault(x => x.Name.LocalName == "author");

                        // Elements are matched by local name, so any XML namespace works; every
                        // step uses ?. so a missing element yields null instead of throwing.
                        var assignedPerson = author?
                                            .Elements()
                                            .FirstOrDefault(x => x.Name.LocalName == "assignedAuthor")?
                                            .Elements()
                                            .FirstOrDefault(x => x.Name.LocalName == "assignedPerson");

                        var name = assignedPerson?
                                        .Elements()
                                        .FirstOrDefault(x => x.Name.LocalName == "name");

                        var prefix = name?
                                        .Elements()
                                        .FirstOrDefault(x => x.Name.LocalName == "prefix")?.Value;

                        var suffix = name?
                                        .Elements()
                                        .FirstOrDefault(x => x.Name.LocalName == "suffix")?.Value;

                        var given = name?
                                        .Elements()
                                        .FirstOrDefault(x => x.Name.LocalName == "given")?.Value;

                        var family = name?
                                        .Elements()
                                        .FirstOrDefault(x => x.Name.LocalName == "family")?.Value;

                        // Missing parts become empty text: prefix "Dr.", given "A", family "B" and
                        // no suffix give "Dr. A B " with a trailing space, and no name at all
                        // gives three spaces.
                        var fullName = $"{prefix} {given} {family} {suffix}";

                        // retrieve document date-time
                        var date = cdaDoc.Descendants()
                                            .FirstOrDefault(x => x.Name.LocalName == "effectiveTime")?
                                            .Attribute("value")?.Value;

                        // omit timezone
                        if (date?.Length > 12)
                            date = date.Substring(0, 12);

                        // retrieve title
                        var title = cdaDoc.Descendants()
                                            .FirstOrDefault(x => x.Name.LocalName == "title")?.Value;

                        // The institution is the organization name under the first author element.
                        var institution = cdaDoc.Descendants()
                                                .FirstOrDefault(x => x.Name.LocalName == "author")?
                                                .Elements()
                                                .FirstOrDefault(x => x.Name.LocalName == "assignedAuthor")?
                                                .Elements()
                                                .FirstOrDefault(x => x.Name.LocalName == "representedOrganization")?
                                                .Elements()
                                                .FirstOrDefault(x => x.Name.LocalName == "name")
                                                    ?.Value;

                        // The date is the first effectiveTime value, cut to its first 12
                        // characters (year through minute, dropping seconds and zone) and parsed
                        // exactly as yyyyMMddHHmm. A shorter value, such as date-only, fails to
                        // parse and leaves Date null. The parsed time is taken as server local
                        // time and converted to UTC. EntryUUId is new on every call, so only
                        // UniqueId, the full file path, is stable.
                        var documentInfo = new DocumentInfo
                        {
                            MimeType = "text/xml",
                            Title = title,
                            Institution = institution,
                            Author = fullName,
                            Date = DateTimeOffset.TryParseExact(date, "yyyyMMddHHmm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var timestamp)
                                                                ? timestamp.DateTime.ToUniversalTime().ToTimestamp()
                                                                : null,
                            EntryUUId = Guid.NewGuid().ToString(),
                            UniqueId = doc,
                        };

                        result.Entries.Add(documentInfo);
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogWarning(ex, "Error on Xml Parsing in Mockup");
                }

                // Success is true even when no files exist or parsing stopped early.
                return new CQResultContainer() { Success = true, Documents = result };
            }
            catch (Exception)
            {
                return FailedResult();
            }
        }

        /// <summary>
        /// With no configured patient list, the input patient is echoed back as a success.
        /// </summary>
        public async Task<CQResultContainer> FindPatient(SessionInfo session, PatientInfo patient, bool skipZpi = false, bool skipLocal = false)
        {
            await Task.Delay(_delay);

            if (_failMode)
                return FailedResult();

            List<DemoPatientObject> resultList = _configuration.GetSection("ObnotroEndpoints:Demo:findpatient").Get<List<DemoPatientObject>>();

            // An empty list is treated the same as no list.
            if (resultList == null || !resultList.Any())
                return new CQResultContainer() { Success = true, Patient = patient };

            // The first entry whose number equals the patient's, compared case-sensitively, wins.
            foreach (var item in resultList)
            {
                if (item.SocialSecurityNumber == patient.SocialSecurityNumber)
                {
                    // BirthDate is marked UTC without shifting, so the Timestamp keeps the
                    // configured date and time unchanged.
                    return new CQResultContainer()
                    {
                        Success = true,
                        ErrorText = string.Empty,
                        Patient = new PatientInfo()
                        {
                            FamilyName = item.FamilyName,
                            GivenName = item.GivenName,
                            SocialSecurityNumber = item.SocialSecurityNumber,
                            Birthdate = item.BirthDate.HasValue ? Timestamp.FromDateTime(DateTime.SpecifyKind(item.BirthDate.Value, DateTimeKind.Utc)) : null
                        }
                    };
                }
            }

            // A configured list without a match is a failure.
            return new CQResultContainer()
            {
                Success = false,
                ErrorText = "Patient not found!"
            };
        }

        /// <summary>
        /// documentId is a file path, as produced for UniqueId by FindDocuments. The source is
        /// always treated as text/xml and converted to mimeType. ReadAllBytes errors are not caught
        /// here and reach the caller.
        /// </summary>
        public async Task<CQResultContainer> GetDocument(SessionInfo session, PatientInfo patient, string documentId, string mimeType)
        {
            await Task.Delay(_delay);

            if (_failMode)
                return FailedResult();

            var document = File.ReadAllBytes(documentId);

            var transformed = await _transformer.Transform(document, "text/xml", mimeType);
            // Transformer errors are passed on as the result's error text.
            if (transformed.IsError)
                return new CQResultContainer { Success = false, ErrorText = transformed.Error.Text };

            return new CQResultContainer
            {
                Success = true,
                Bytes = ByteString.CopyFrom(transformed.Value)
            };
        }

        /// <summary>
        /// KbsCancel, KbsCreate, KbsEnd and KbsDelegate only delay, honor fail mode, and report
        /// success.
        /// </summary>
        public async Task<CQResultContainer> KbsCancel(SessionInfo session, PatientInfo patient)
        {
            await Task.Delay(_delay);

            if (_failMode)
                return FailedResult();

            return new CQResultContainer()
            {
                Success = true
            };
        }

        public async Task<CQResultContainer> KbsCreate(SessionInfo session, PatientInfo patient)
        {
            await Task.Delay(_delay);

            if (_failMode)
                return FailedResult();

            return new CQResultContainer()
            {
                Success = true
            };
        }

        public async Task<CQResultContainer> KbsEnd(SessionInfo session, PatientInfo patient)
        {
            await Task.Delay(_delay);

            if (_failMode)
                return FailedResult();

            return new CQResultContainer()
            {
                Success = true
            };
        }

        public async Task<CQResultContainer> KbsDelegate(SessionInfo session, PatientInfo patient, Realm gda)
        {
            await Task.Delay(_delay);

            if (_failMode)
                return FailedResult();

            return new CQResultContainer()
            {
                Success = true
            };
        }

        /// <summary>
        /// Neither delays nor checks fail mode; the text is returned as UTF-8 bytes.
        /// </summary>
        public Task<CQResultContainer> KbsListQuery(SessionInfo session, PatientInfo patient)
        {
            return Task.FromResult(new CQResultContainer()
            {
                Success = true,
                Bytes = ByteString.CopyFromUtf8("Mock: Nicht implementiert!")
            });
        }

        public Task<CQResultContainer> GetMedication(SessionInfo session, PatientInfo patient)
        {
            // The demo medication list is one CDA document per patient: <MedicationPath>/<ssn>.xml.
            string medicationPath = _configuration.GetValue<string>("ObnotroEndpoints:Demo:MedicationPath") ?? string.Empty;

            // An unset MedicationPath leaves "<ssn>.xml" relative to the working directory. The
            // CDA file is converted to text/html.
            return GetDocument(session, patient, Path.Combine(medicationPath, $"{patient.SocialSecurityNumber}.xml"), "text/html");
        }

        /// <summary>
        /// Neither delays nor checks fail mode; all opt-out flags are always true.
        /// </summary>
        public Task<CQResultContainer> GetOptoutStatus(SessionInfo session, PatientInfo patient)
        {
            return Task.FromResult(new CQResultContainer()
            {
                Success = true,
                OptOutStatus = new OptOutStatus()
                {
                    EBefund = true,
                    Obnotro = true,
                    EMed = true
                }
            });
        }

        /// <summary>
        /// Shape of each configured findpatient entry; BirthDate is optional.
        /// </summary>
        private class DemoPatientObject
        {
            public string FamilyName { get; set; }
            public string GivenName { get; set; }
            public string SocialSecurityNumber { get; set; }
            public DateTime? BirthDate { get; set; }
        }
    }
}
