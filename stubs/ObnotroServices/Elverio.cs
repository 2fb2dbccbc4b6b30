// Stand-in for the ELVERIO middleware's consumer service (ConsumerAdaptorService, SOAP 1.1), which
// the elverio engine (Telbezo.Obnotro.Engine.Elverio, ElverioObnotroAdaptor) calls through the WCF client of
// Telbezo.Obnotro.Elverio.Service. It answers the four operations that engine calls, findPatient,
// findAll, findDocuments and retrieveDocuments, from the sample residents and their CDA files
// (SampleData), in the element names, namespaces and order the client's XmlSerializer reads.
// It is not the real service: no certificate, no access rules, no folders, no external domains.
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Net.Http.Headers;

namespace ObnotroServices;

public static class ElverioService
{
    /// <summary>The client's address is {ElverioMiddleware:Address} + this path (ElverioServiceFactory).</summary>
    public const string ConsumerPath = "/Consumer/services/ConsumerAdaptorService";

    private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
    private static readonly XNamespace Svc = "http://service.interfaces.sense.at";  // wrappers and their body members
    private static readonly XNamespace Xsd = "http://interfaces.sense.at/xsd";      // every data type below them
    private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
    private static readonly XNamespace Xop = "http://www.w3.org/2004/08/xop/include";
    private static readonly XNamespace Wsdl = "http://schemas.xmlsoap.org/wsdl/";
    private static readonly XNamespace Cda = "urn:hl7-org:v3";

    private const string Loinc = "2.16.840.1.113883.6.1";
    private const string MedicationClassCode = "52471-0";
    private const string Approved = "urn:oasis:names:tc:ebxml-regrep:StatusType:Approved";

    private static readonly string[] Operations = ["findPatient", "findAll", "findDocuments", "retrieveDocuments"];

    public static IEndpointRouteBuilder MapElverio(this IEndpointRouteBuilder app)
    {
        app.MapPost(ConsumerPath, Handle);
        // The engine's status page only checks that "?wsdl" answers (any HTTP status counts).
        app.MapGet(ConsumerPath, WsdlDocument);
        return app;
    }

    private static async Task Handle(HttpContext context)
    {
        var data = context.RequestServices.GetRequiredService<SampleData>();
        var logger = context.RequestServices.GetRequiredService<ILoggerFactory>().CreateLogger("Elverio");

        XDocument envelope;
        try
        {
            envelope = await ReadEnvelope(context.Request);
        }
        catch (Exception ex) when (ex is XmlException or InvalidDataException or IOException or FormatException)
        {
            await WriteFault(context, "Client", "The request is not a readable SOAP message: " + ex.Message);
            return;
        }

        var operation = envelope.Root?.Element(Soap + "Body")?.Elements().FirstOrDefault();
        if (operation == null)
        {
            await WriteFault(context, "Client", "The request has no SOAP body.");
            return;
        }

        var name = operation.Name.LocalName;
        logger.LogInformation("ELVERIO {operation}", name);
        XElement result = name switch
        {
            "findPatient" => FindPatient(data, operation),
            "findAll" => FindAll(data, operation),
            "findDocuments" => FindDocuments(data, operation),
            "retrieveDocuments" => RetrieveDocuments(data, operation),
            _ => null,
        };
        if (result == null)
        {
            await WriteFault(context, "Client", $"The operation '{name}' is not offered by this stand-in (only {string.Join(", ", Operations)}).");
            return;
        }

        var response = new XDocument(
            new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soapenv", Soap),
                new XElement(Soap + "Body",
                    new XElement(Svc + (name + "Response"),
                        new XAttribute(XNamespace.Xmlns + "ns", Svc),
                        new XAttribute(XNamespace.Xmlns + "ax", Xsd),
                        new XAttribute(XNamespace.Xmlns + "xsi", Xsi),
                        result))));
        await WriteXml(context, StatusCodes.Status200OK, response);
    }

    // ---------------------------------------------------------------- operations

    /// <summary>findPatient: the client sends only the social security number.</summary>
    private static XElement FindPatient(SampleData data, XElement request)
    {
        var patientInfo = Child(request, "patientInfo");
        var sessionInfo = Child(request, "sessionInfo");
        if (sessionInfo == null) return Failure("sessionInfo fehlt.");

        var ssn = Value(patientInfo, "socialSecurityNumber");
        if (string.IsNullOrEmpty(ssn)) return Failure("Keine Sozialversicherungsnummer angegeben.");

        var person = data.FindBySsn(ssn);
        if (person == null) return Failure($"Kein Patient mit der Sozialversicherungsnummer {ssn} gefunden.");

        // FindPatientResult: AdaptorResponse (errorList, success), then patientInfo.
        return Return(success: true, PatientInfo("patientInfo", person, FacilityOid(sessionInfo)));
    }

    /// <summary>findAll: every document of the patient (the client echoes findPatient's patientInfo).</summary>
    private static XElement FindAll(SampleData data, XElement request)
    {
        if (Child(request, "sessionInfo") == null) return Failure("sessionInfo fehlt.");
        var person = FindPerson(data, Child(request, "patientInfo"));
        if (person == null) return Failure("Patient unbekannt.");

        // FindAllResult: errorList, success, documents*, folders* (none here).
        return Return(success: true, Documents(data, person).Select(d => d.ToXml("documents")).ToArray());
    }

    /// <summary>
    /// findDocuments: the patient's documents filtered by the filter's class codes (value, and the
    /// coding scheme when given) and availability status. The institutions of the filter are not
    /// applied: the sample documents are not registered by an institution of the national index.
    /// </summary>
    private static XElement FindDocuments(SampleData data, XElement request)
    {
        if (Child(request, "sessionInfo") == null) return Failure("sessionInfo fehlt.");
        var person = FindPerson(data, Child(request, "patientInfo"));
        if (person == null) return Failure("Patient unbekannt.");

        var filter = Child(request, "findDocumentsFilter");
        var classCodes = Children(filter, "classCodes")
            .Select(c => (Scheme: StripOid(Value(c, "codingScheme")), Code: Value(c, "value")))
            .Where(c => !string.IsNullOrEmpty(c.Code))
            .ToList();
        var statuses = Children(filter, "availabilityStatus").Select(x => x.Value.Trim()).Where(x => x.Length > 0).ToList();

        var documents = Documents(data, person)
            .Where(d => classCodes.Count == 0 || classCodes.Any(c => c.Code == d.ClassCode && (string.IsNullOrEmpty(c.Scheme) || c.Scheme == d.ClassCodeSystem)))
            .Where(d => statuses.Count == 0 || statuses.Contains(Approved))
            .ToList();

        // DocumentsSearchResult: errorList, success, documentsMetaInformation*.
        return Return(success: true, documents.Select(d => d.ToXml("documentsMetaInformation")).ToArray());
    }

    /// <summary>retrieveDocuments: the files of the given metadata (by uniqueID), base64 in the answer.</summary>
    private static XElement RetrieveDocuments(SampleData data, XElement request)
    {
        if (Child(request, "sessionInfo") == null) return Failure("sessionInfo fehlt.");
        var requested = Children(request, "documentsMetadata").ToList();
        if (requested.Count == 0) return Failure("Keine Dokumente angefragt.");

        var containers = new List<XElement>();
        var errors = new List<string>();
        foreach (var metadata in requested)
        {
            var uniqueId = Value(metadata, "uniqueID");
            // The patient in the metadata narrows the search; without it all residents are searched.
            var owner = FindPerson(data, Child(metadata, "patientInfo"));
            var document = (owner != null ? Documents(data, owner) : data.Persons.SelectMany(p => Documents(data, p)))
                .FirstOrDefault(d => d.UniqueId == uniqueId);
            if (string.IsNullOrEmpty(uniqueId) || document == null)
            {
                errors.Add($"Dokument {uniqueId} nicht gefunden.");
                continue;
            }
            // DocumentContainer: document (base64Binary), documentUniqueID.
            containers.Add(new XElement(Xsd + "documents",
                new XElement(Xsd + "document", Convert.ToBase64String(File.ReadAllBytes(document.Path))),
                new XElement(Xsd + "documentUniqueID", document.UniqueId)));
        }

        // RetrieveDocumentsResult: errorList, success, documents*. Partly found: the found ones
        // with success=true and the misses as errors.
        return Return(errors, success: containers.Count > 0, containers.ToArray());
    }

    // ---------------------------------------------------------------- building the answer

    /// <summary>An AdaptorResponse: errorList* (AdaptorError.errorMessage) before success, then the derived members.</summary>
    private static XElement Return(IEnumerable<string> errors, bool success, params XElement[] members)
        => new(Svc + "return",
            errors.Select(e => new XElement(Xsd + "errorList", new XElement(Xsd + "errorMessage", e))),
            new XElement(Xsd + "success", success ? "true" : "false"),
            members);

    private static XElement Return(bool success, params XElement[] members) => Return([], success, members);

    private static XElement Failure(string error) => Return([error], success: false);

    /// <summary>
    /// PatientInfo members in schema order (birthdate 2, familyName 9, gender 10, givenName 11,
    /// socialSecurityNumber 22, sourcePatientID 23). The source patient id is the care home's
    /// resident number in the asking facility's domain.
    /// </summary>
    private static XElement PatientInfo(string elementName, SampleData.Person person, string facilityOid)
        => new(Xsd + elementName,
            new XElement(Xsd + "birthdate", person.Birthdate.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture)),
            new XElement(Xsd + "familyName", person.FamilyName),
            new XElement(Xsd + "gender", person.Gender),
            new XElement(Xsd + "givenName", person.GivenName),
            new XElement(Xsd + "socialSecurityNumber", person.Ssn),
            new XElement(Xsd + "sourcePatientID",
                new XElement(Xsd + "extension", person.LocalId),
                string.IsNullOrEmpty(facilityOid) ? null : new XElement(Xsd + "oid", facilityOid)));

    private static XElement GenCode(string elementName, string codeSystem, string displayName, string value)
        => string.IsNullOrEmpty(value)
            ? null
            : new XElement(Xsd + elementName,
                string.IsNullOrEmpty(codeSystem) ? null : new XElement(Xsd + "codingScheme", "urn:oid:" + codeSystem),
                string.IsNullOrEmpty(displayName) ? null : new XElement(Xsd + "displayName", displayName),
                new XElement(Xsd + "value", value));

    /// <summary>The metadata of one CDA file, read from the file itself.</summary>
    private sealed record DocumentEntry(SampleData.Person Person, string UniqueId, string Path)
    {
        public string Title { get; init; }
        public string CreationTime { get; init; }
        public string ClassCode { get; init; }
        public string ClassCodeSystem { get; init; }
        public string ClassDisplayName { get; init; }
        public string TypeCode { get; init; }
        public string TypeCodeSystem { get; init; }
        public string TypeDisplayName { get; init; }
        public (string Code, string System, string DisplayName) Confidentiality { get; init; }
        public string Language { get; init; }
        public (string Given, string Family, string Prefix, string Id, string IdRoot) Author { get; init; }
        public (string Name, string Oid) Institution { get; init; }
        public long Size { get; init; }
        public string Hash { get; init; }

        /// <summary>
        /// A DocumentMetaInformation: the DocumentMetadata members in their order (author 0,
        /// availabilityStatus 1, classCode 2, confidentialityCodes 4, creationTime 5, entryUUID 9,
        /// hash 13, institution 16, languageCode 18, mimeType 21, patientInfo 22, size 28,
        /// title 31, typeCode 32, uniqueID 33); it adds no member of its own here.
        /// </summary>
        public XElement ToXml(string elementName) => new(Xsd + elementName,
            Author.Family == null && Author.Given == null
                ? null
                : new XElement(Xsd + "author",
                    Author.Given == null ? null : new XElement(Xsd + "firstName", Author.Given),
                    Author.Id == null ? null : new XElement(Xsd + "identifier",
                        new XElement(Xsd + "extension", Author.Id),
                        Author.IdRoot == null ? null : new XElement(Xsd + "oid", Author.IdRoot)),
                    Author.Family == null ? null : new XElement(Xsd + "lastName", Author.Family),
                    Author.Prefix == null ? null : new XElement(Xsd + "prefix", Author.Prefix)),
            new XElement(Xsd + "availabilityStatus", Approved),
            GenCode("classCode", ClassCodeSystem, ClassDisplayName, ClassCode),
            GenCode("confidentialityCodes", Confidentiality.System, Confidentiality.DisplayName, Confidentiality.Code),
            CreationTime == null ? null : new XElement(Xsd + "creationTime", CreationTime),
            new XElement(Xsd + "entryUUID", "urn:uuid:" + DeterministicGuid(Person.Ssn + "/" + UniqueId)),
            new XElement(Xsd + "hash", Hash),
            Institution.Name == null && Institution.Oid == null
                ? null
                : new XElement(Xsd + "institution",
                    Institution.Name == null ? null : new XElement(Xsd + "name", Institution.Name),
                    Institution.Oid == null ? null : new XElement(Xsd + "oid", Institution.Oid)),
            Language == null ? null : new XElement(Xsd + "languageCode", Language),
            new XElement(Xsd + "mimeType", "text/xml"),
            PatientInfo("patientInfo", Person, null),
            new XElement(Xsd + "size", Size.ToString(CultureInfo.InvariantCulture)),
            new XElement(Xsd + "title", Title ?? System.IO.Path.GetFileNameWithoutExtension(Path)),
            GenCode("typeCode", TypeCodeSystem, TypeDisplayName, TypeCode),
            new XElement(Xsd + "uniqueID", UniqueId));
    }

    /// <summary>
    /// The patient's documents: the CDA files of SampleData.Documents and, when there is one, the
    /// medication list (&lt;medications&gt;/&lt;ssn&gt;.xml), which is registered with the class code
    /// 52471-0 "Medications" (LOINC) that the engine's GetMedication asks for; its unique id is the
    /// CDA's ClinicalDocument/id (root^extension), else "medications.&lt;ssn&gt;".
    /// </summary>
    private static List<DocumentEntry> Documents(SampleData data, SampleData.Person person)
    {
        var list = data.Documents(person.Ssn).Select(d => ReadMetadata(person, d.UniqueId, d.Path, false)).ToList();
        var medications = Path.Combine(data.MedicationFolder, person.Ssn + ".xml");
        if (File.Exists(medications))
        {
            var entry = ReadMetadata(person, null, medications, true);
            if (list.All(d => d.UniqueId != entry.UniqueId)) list.Add(entry);
        }
        return list;
    }

    private static DocumentEntry ReadMetadata(SampleData.Person person, string uniqueId, string path, bool isMedicationList)
    {
        var bytes = File.ReadAllBytes(path);
        XElement root = null;
        try
        {
            using var stream = new MemoryStream(bytes);
            root = XDocument.Load(stream).Root;
        }
        catch (XmlException)
        {
            // Not XML: listed with what the file itself gives (name, size, hash).
        }
        if (root?.Name != Cda + "ClinicalDocument") root = null;

        if (uniqueId == null)
        {
            var id = root?.Element(Cda + "id");
            var rootOid = (string)id?.Attribute("root");
            var extension = (string)id?.Attribute("extension");
            uniqueId = string.IsNullOrEmpty(rootOid)
                ? "medications." + person.Ssn
                : string.IsNullOrEmpty(extension) ? rootOid : rootOid + "^" + extension;
        }

        var code = root?.Element(Cda + "code");
        var confidentiality = root?.Element(Cda + "confidentialityCode");
        var assignedAuthor = root?.Element(Cda + "author")?.Element(Cda + "assignedAuthor");
        var authorName = assignedAuthor?.Element(Cda + "assignedPerson")?.Element(Cda + "name");
        var authorId = assignedAuthor?.Element(Cda + "id");
        var organization = assignedAuthor?.Element(Cda + "representedOrganization")
            ?? root?.Element(Cda + "custodian")?.Element(Cda + "assignedCustodian")?.Element(Cda + "representedCustodianOrganization");

        return new DocumentEntry(person, uniqueId, path)
        {
            Title = Text(root?.Element(Cda + "title")),
            CreationTime = Hl7TimeToXml((string)root?.Element(Cda + "effectiveTime")?.Attribute("value")),
            TypeCode = (string)code?.Attribute("code"),
            TypeCodeSystem = (string)code?.Attribute("codeSystem"),
            TypeDisplayName = (string)code?.Attribute("displayName"),
            ClassCode = isMedicationList ? MedicationClassCode : (string)code?.Attribute("code"),
            ClassCodeSystem = isMedicationList ? Loinc : (string)code?.Attribute("codeSystem"),
            ClassDisplayName = isMedicationList ? "Medications" : (string)code?.Attribute("displayName"),
            Confidentiality = ((string)confidentiality?.Attribute("code"), (string)confidentiality?.Attribute("codeSystem"), (string)confidentiality?.Attribute("displayName")),
            Language = (string)root?.Element(Cda + "languageCode")?.Attribute("code"),
            Author = (
                Text(authorName?.Elements(Cda + "given").FirstOrDefault()),
                Text(authorName?.Element(Cda + "family")),
                Text(authorName?.Element(Cda + "prefix")),
                (string)authorId?.Attribute("extension"),
                (string)authorId?.Attribute("root")),
            Institution = (Text(organization?.Element(Cda + "name")), (string)organization?.Element(Cda + "id")?.Attribute("root")),
            Size = bytes.LongLength,
            Hash = Convert.ToHexStringLower(SHA1.HashData(bytes)),
        };
    }

    // ---------------------------------------------------------------- reading the request

    /// <summary>
    /// The SOAP envelope of a plain text/xml request or of an MTOM (multipart/related, XOP)
    /// request as the WCF client sends it: the root part (the "start" Content-ID, else the first
    /// part) with every xop:Include replaced by the base64 of the part it points to.
    /// </summary>
    private static async Task<XDocument> ReadEnvelope(HttpRequest request)
    {
        if (!MediaTypeHeaderValue.TryParse(request.ContentType, out var contentType)
            || !contentType.MediaType.Equals("multipart/related", StringComparison.OrdinalIgnoreCase))
        {
            return await XDocument.LoadAsync(request.Body, LoadOptions.None, request.HttpContext.RequestAborted);
        }

        var boundary = HeaderUtilities.RemoveQuotes(contentType.Boundary).Value;
        if (string.IsNullOrEmpty(boundary)) throw new InvalidDataException("multipart/related without boundary.");
        var start = HeaderUtilities.RemoveQuotes(contentType.Parameters.FirstOrDefault(p => p.Name.Equals("start", StringComparison.OrdinalIgnoreCase))?.Value ?? default).Value;

        var parts = new List<(string ContentId, byte[] Body)>();
        var reader = new MultipartReader(boundary, request.Body);
        MultipartSection section;
        while ((section = await reader.ReadNextSectionAsync(request.HttpContext.RequestAborted)) != null)
        {
            using var buffer = new MemoryStream();
            await section.Body.CopyToAsync(buffer, request.HttpContext.RequestAborted);
            var id = section.Headers != null && section.Headers.TryGetValue("Content-ID", out var values) ? values.ToString().Trim() : null;
            parts.Add((id, buffer.ToArray()));
        }
        if (parts.Count == 0) throw new InvalidDataException("multipart/related without parts.");

        var rootPart = parts.FirstOrDefault(p => start != null && p.ContentId == start);
        if (rootPart.Body == null) rootPart = parts[0];
        XDocument envelope;
        using (var stream = new MemoryStream(rootPart.Body)) envelope = XDocument.Load(stream);

        foreach (var include in envelope.Descendants(Xop + "Include").ToList())
        {
            var href = (string)include.Attribute("href") ?? string.Empty;
            var cid = Uri.UnescapeDataString(href.StartsWith("cid:", StringComparison.OrdinalIgnoreCase) ? href.Substring(4) : href);
            var part = parts.FirstOrDefault(p => p.ContentId == "<" + cid + ">" || p.ContentId == cid);
            if (part.Body == null) throw new InvalidDataException($"xop:Include points to a missing part '{href}'.");
            include.ReplaceWith(new XText(Convert.ToBase64String(part.Body)));
        }
        return envelope;
    }

    private static SampleData.Person FindPerson(SampleData data, XElement patientInfo)
    {
        if (patientInfo == null) return null;
        var ssn = Value(patientInfo, "socialSecurityNumber");
        if (!string.IsNullOrEmpty(ssn)) return data.FindBySsn(ssn);
        var localId = Value(Child(patientInfo, "sourcePatientID"), "extension");
        return string.IsNullOrEmpty(localId) ? null : data.FindByLocalId(localId);
    }

    private static string FacilityOid(XElement sessionInfo) => Value(Child(sessionInfo, "sendingFacility"), "oid");

    /// <summary>Children are matched by local name, so hand-made requests need not get every namespace right.</summary>
    private static XElement Child(XElement parent, string localName)
        => parent?.Elements().FirstOrDefault(e => e.Name.LocalName == localName && !IsNil(e));

    private static IEnumerable<XElement> Children(XElement parent, string localName)
        => parent?.Elements().Where(e => e.Name.LocalName == localName && !IsNil(e)) ?? [];

    private static string Value(XElement parent, string localName) => Child(parent, localName)?.Value.Trim();

    private static bool IsNil(XElement e) => (string)e.Attribute(Xsi + "nil") is "true" or "1";

    private static string Text(XElement e)
    {
        var text = e?.Value.Trim();
        return string.IsNullOrEmpty(text) ? null : text;
    }

    private static string StripOid(string scheme)
        => scheme != null && scheme.StartsWith("urn:oid:", StringComparison.OrdinalIgnoreCase) ? scheme.Substring(8) : scheme;

    /// <summary>
    /// HL7 TS (yyyy[MM[dd[HH[mm[ss[.f…]]]]]][+/-zzzz]) as xs:dateTime: in UTC ("Z") when the
    /// value has an offset, else without one; null when the value is not a date.
    /// </summary>
    private static string Hl7TimeToXml(string value)
    {
        if (string.IsNullOrWhiteSpace(value)) return null;
        value = value.Trim();
        int signAt = value.IndexOfAny(['+', '-']);
        var local = signAt >= 0 ? value.Substring(0, signAt) : value;
        var dot = local.IndexOf('.');
        var digits = dot >= 0 ? local.Substring(0, dot) : local;
        if (digits.Length < 4 || digits.Length % 2 != 0 || !digits.All(char.IsAsciiDigit)) return null;
        digits = digits.PadRight(14, '0');
        if (digits.Substring(4, 2) == "00") digits = digits.Substring(0, 4) + "01" + digits.Substring(6);
        if (digits.Substring(6, 2) == "00") digits = digits.Substring(0, 6) + "01" + digits.Substring(8);
        if (!DateTime.TryParseExact(digits, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var time)) return null;

        if (signAt >= 0 && value.Length - signAt == 5
            && int.TryParse(value.AsSpan(signAt + 1, 2), out var hours) && int.TryParse(value.AsSpan(signAt + 3, 2), out var minutes))
        {
            var offset = new TimeSpan(hours, minutes, 0) * (value[signAt] == '-' ? -1 : 1);
            return new DateTimeOffset(time, offset).UtcDateTime.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture);
        }
        return time.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
    }

    private static Guid DeterministicGuid(string text)
    {
        var hash = MD5.HashData(Encoding.UTF8.GetBytes(text));
        hash[6] = (byte)((hash[6] & 0x0F) | 0x30);   // version 3 (name based, MD5)
        hash[8] = (byte)((hash[8] & 0x3F) | 0x80);   // RFC 4122 variant
        return new Guid(hash, bigEndian: true);
    }

    // ---------------------------------------------------------------- writing

    /// <summary>A SOAP 1.1 fault (HTTP 500); the WCF client throws it as a FaultException.</summary>
    private static Task WriteFault(HttpContext context, string code, string text)
        => WriteXml(context, StatusCodes.Status500InternalServerError, new XDocument(
            new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soapenv", Soap),
                new XElement(Soap + "Body",
                    new XElement(Soap + "Fault",
                        new XElement("faultcode", "soapenv:" + code),
                        new XElement("faultstring", text))))));

    private static async Task WriteXml(HttpContext context, int status, XDocument document)
    {
        context.Response.StatusCode = status;
        context.Response.ContentType = "text/xml; charset=utf-8";
        await using var buffer = new MemoryStream();
        await using (var writer = XmlWriter.Create(buffer, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Async = true }))
        {
            await document.SaveAsync(writer, context.RequestAborted);
        }
        context.Response.ContentLength = buffer.Length;
        buffer.Position = 0;
        await buffer.CopyToAsync(context.Response.Body, context.RequestAborted);
    }

    /// <summary>GET (e.g. "?wsdl"): a short WSDL naming the operations this stand-in answers.</summary>
    private static Task WsdlDocument(HttpContext context)
    {
        var location = $"{context.Request.Scheme}://{context.Request.Host}{context.Request.PathBase}{ConsumerPath}";
        return WriteXml(context, StatusCodes.Status200OK, new XDocument(
            new XElement(Wsdl + "definitions",
                new XAttribute(XNamespace.Xmlns + "wsdl", Wsdl),
                new XAttribute(XNamespace.Xmlns + "ns", Svc),
                new XAttribute("targetNamespace", Svc.NamespaceName),
                new XElement(Wsdl + "portType", new XAttribute("name", "ConsumerAdaptorServicePortType"),
                    Operations.Select(o => new XElement(Wsdl + "operation", new XAttribute("name", o)))),
                new XElement(Wsdl + "service", new XAttribute("name", "ConsumerAdaptorService"),
                    new XElement(Wsdl + "port", new XAttribute("name", "ConsumerAdaptorServiceHttpSoap11Endpoint"),
                        new XElement(XNamespace.Get("http://schemas.xmlsoap.org/wsdl/soap/") + "address", new XAttribute("location", location)))))));
    }
}
