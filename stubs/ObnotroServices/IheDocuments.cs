// Stand-in for the national health record's document registries and repositories (eBefunde, the
// eHealth immunization record, the eMed medication list): stored query and retrieve.
using System.Globalization;
using System.Text;
using System.Xml.Linq;

namespace ObnotroServices;

/// <summary>
/// Document side: registry stored query (ITI-18 for eBefunde, Pharm-1 for the medication list
/// and the immunization registry) and retrieve (ITI-43, MTOM/XOP multipart answer carrying the
/// CDA). eBefunde holds SampleData.Documents(ssn) except immunization documents (CDA code
/// 11369-6, 87273-9, 82593-5), which the eHealth registry holds; eMed holds
/// MedicationFolder/&lt;ssn&gt;.xml. A document's XDS unique id is its CDA id (root, or
/// root^extension; the file name if it has none); the medication list's is 1.2.40.0.34.99.4.&lt;ssn&gt;.
/// </summary>
internal sealed partial class IheServices
{
    private static readonly string[] ImmunizationCodes = ["11369-6", "87273-9", "82593-5"];
    private const string MedicationIdRoot = "1.2.40.0.34.99.4";

    private sealed record DocEntry(
        string UniqueId,
        string Path,
        string Ssn,
        string Title,
        DateTime Created,
        string AuthorPerson,
        string AuthorInstitution,
        string ClassCode,
        string ClassName);

    private static string RepositoryId(RegistryKind registry) => registry switch
    {
        RegistryKind.Befunde => "1.2.40.0.34.99.1.1",
        RegistryKind.EHealth => "1.2.40.0.34.99.1.2",
        _ => "1.2.40.0.34.99.1.3",
    };

    /// <summary>The documents a registry holds for one person.</summary>
    private IEnumerable<DocEntry> Entries(RegistryKind registry, SampleData.Person person)
    {
        if (registry == RegistryKind.EMed)
        {
            var path = Path.Combine(data.MedicationFolder, person.Ssn + ".xml");
            return File.Exists(path) ? [Read($"{MedicationIdRoot}.{person.Ssn}", path, person.Ssn) with { UniqueId = $"{MedicationIdRoot}.{person.Ssn}" }] : [];
        }
        return data.Documents(person.Ssn)
            .Select(d => Read(d.UniqueId, d.Path, person.Ssn))
            .Where(d => ImmunizationCodes.Contains(d.ClassCode) == (registry == RegistryKind.EHealth));
    }

    /// <summary>Metadata from the CDA header (id, title, effectiveTime, author, its organization, code).</summary>
    private static DocEntry Read(string uniqueId, string path, string ssn)
    {
        XElement cda = null;
        try
        {
            cda = XDocument.Load(path).Root;
        }
        catch (Exception)
        {
            // Not parseable: listed with the file's own data.
        }

        var header = cda?.Elements().ToList() ?? [];
        XElement Child(string name) => header.FirstOrDefault(e => e.Name.LocalName == name);

        var title = Child("title")?.Value.Trim();
        var time = new string((Child("effectiveTime")?.Attr("value") ?? "").TakeWhile(char.IsDigit).ToArray());
        // Digits past the seconds and any time zone offset in effectiveTime are dropped, so
        // creationTime carries the CDA's local time, not UTC as XDS metadata specifies.
        var created = time.Length >= 8 && DateTime.TryParseExact(time.PadRight(14, '0')[..14], "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var t)
            ? t
            : File.GetLastWriteTimeUtc(path);

        var assigned = Child("author")?.Elements().FirstOrDefault(e => e.Name.LocalName == "assignedAuthor");
        var name = assigned?.First("assignedPerson").First("name");
        var authorPerson = name == null
            ? ""
            : $"{assigned.Elements().FirstOrDefault(e => e.Name.LocalName == "id").Attr("extension")}^{name.Text("family")}^{name.Text("given")}^^{name.Text("suffix")}^{name.Text("prefix")}";
        var organization = assigned?.First("representedOrganization");
        var institution = organization == null
            ? ""
            : $"{organization.Text("name")}^^^^^^^^^{organization.First("id").Attr("root")}";

        // The CDA's own id is the XDS unique id (root, or root^extension); the file name if it has none.
        var id = Child("id");
        if (id.Attr("root").Length > 0)
        {
            uniqueId = id.Attr("extension").Length > 0 ? $"{id.Attr("root")}^{id.Attr("extension")}" : id.Attr("root");
        }

        var code = Child("code");
        return new DocEntry(uniqueId, path, ssn,
            string.IsNullOrEmpty(title) ? Path.GetFileNameWithoutExtension(path) : title,
            created, authorPerson, institution, code.Attr("code"), code.Attr("displayName"));
    }

    /// <summary>
    /// POST to eBefunde, eHealth or eMed: AdhocQueryRequest (ITI-18 / Pharm-1) or
    /// RetrieveDocumentSetRequest (ITI-43, MTOM).
    /// </summary>
    public IResult Registry(SoapRequest request, RegistryKind registry)
    {
        var assertion = Saml.Require(request, Saml.EtsIssuer);
        if (registry == RegistryKind.EHealth && assertion[IheXml.AttrContext].Length == 0)
        {
            throw new SoapFault("Für den Impfpass ist eine Kontext-Assertion nötig");
        }

        return request.Payload?.Name.LocalName switch
        {
            "AdhocQueryRequest" => Query(request, registry),
            "RetrieveDocumentSetRequest" => Retrieve(request, registry),
            var other => throw new SoapFault($"Unbekannte Operation '{other}'"),
        };
    }

    private IResult Query(SoapRequest request, RegistryKind registry)
    {
        var query = request.Payload.First("AdhocQuery");
        // Only the patient id slot is read. The query id, returnType and other slots such as
        // $XDSDocumentEntryStatus are ignored, so every query returns full metadata for all
        // documents. A registry answers ObjectRef queries with references only and filters by the
        // requested status.
        var patientId = query?.Named("Slot").FirstOrDefault(s => s.Attr("name") == "$XDSDocumentEntryPatientId")?.Text("Value") ?? "";
        var person = data.FindPerson(patientId);
        const string action = "urn:ihe:iti:2007:RegistryStoredQueryResponse";

        if (person == null)
        {
            logger.LogInformation("Registry {registry}: unknown patient {id}", registry, patientId);
            return IheSoap.Soap12(action, request.MessageId,
                new XElement(IheXml.Query + "AdhocQueryResponse",
                    new XAttribute(XNamespace.Xmlns + "query", IheXml.Query),
                    new XAttribute(XNamespace.Xmlns + "rs", IheXml.Rs),
                    new XAttribute("status", "urn:oasis:names:tc:ebxml-regrep:ResponseStatusType:Failure"),
                    new XElement(IheXml.Rs + "RegistryErrorList",
                        new XElement(IheXml.Rs + "RegistryError",
                            new XAttribute("errorCode", "XDSUnknownPatientId"),
                            new XAttribute("codeContext", $"Patient {IheXml.ParseCx(patientId).Id} ist nicht bekannt"),
                            new XAttribute("severity", "urn:oasis:names:tc:ebxml-regrep:ErrorSeverityType:Error"),
                            new XAttribute("location", "")))));
        }

        var entries = Entries(registry, person).OrderByDescending(e => e.Created).ToList();
        logger.LogInformation("Registry {registry}: {count} documents for {ssn}", registry, entries.Count, person.Ssn);
        var patientCx = person.Ssn + "^^^&" + IheXml.SsnOid + "&ISO";

        var list = new XElement(IheXml.Rim + "RegistryObjectList",
            entries.Select(e => ExtrinsicObject(registry, e, patientCx)));
        return IheSoap.Soap12(action, request.MessageId,
            new XElement(IheXml.Query + "AdhocQueryResponse",
                new XAttribute(XNamespace.Xmlns + "query", IheXml.Query),
                new XAttribute(XNamespace.Xmlns + "rim", IheXml.Rim),
                new XAttribute("status", "urn:oasis:names:tc:ebxml-regrep:ResponseStatusType:Success"),
                list));
    }

    private static string EntryUuid(RegistryKind registry, DocEntry e) => IheXml.Uuid($"{registry}/{e.UniqueId}");

    private static XElement ExtrinsicObject(RegistryKind registry, DocEntry e, string patientCx)
    {
        XNamespace rim = IheXml.Rim;
        var id = EntryUuid(registry, e);

        XElement Slot(string name, params string[] values)
            => new(rim + "Slot", new XAttribute("name", name),
                new XElement(rim + "ValueList", values.Select(v => new XElement(rim + "Value", v))));
        XElement Name(string value)
            => new(rim + "Name", new XElement(rim + "LocalizedString", new XAttribute("value", value ?? "")));
        XElement Classification(string scheme, string node, params XElement[] content)
            => new(rim + "Classification",
                new XAttribute("id", IheXml.Uuid($"{id}/{scheme}")),
                new XAttribute("classificationScheme", scheme),
                new XAttribute("classifiedObject", id),
                new XAttribute("nodeRepresentation", node),
                new XAttribute("objectType", "urn:oasis:names:tc:ebxml-regrep:ObjectType:RegistryObject:Classification"),
                content);
        XElement Identifier(string scheme, string value, string name)
            => new(rim + "ExternalIdentifier",
                new XAttribute("id", IheXml.Uuid($"{id}/{scheme}")),
                new XAttribute("identificationScheme", scheme),
                new XAttribute("registryObject", id),
                new XAttribute("value", value),
                new XAttribute("objectType", "urn:oasis:names:tc:ebxml-regrep:ObjectType:RegistryObject:ExternalIdentifier"),
                Name(name));

        // Only part of the XDS document entry metadata is given. Hash, size, typeCode, formatCode,
        // confidentialityCode and the other required entries a registry returns are absent.
        return new XElement(rim + "ExtrinsicObject",
            new XAttribute("id", id),
            new XAttribute("home", IheSettings.HomeCommunityId),
            new XAttribute("mimeType", "text/xml"),
            new XAttribute("objectType", "urn:uuid:7edca82f-054d-47f2-a032-9b2a5b5186c1"),
            new XAttribute("status", "urn:oasis:names:tc:ebxml-regrep:StatusType:Approved"),
            Slot("creationTime", e.Created.ToString("yyyyMMddHHmmss")),
            Slot("languageCode", "de-AT"),
            Slot("repositoryUniqueId", RepositoryId(registry)),
            Slot("sourcePatientId", patientCx),
            Name(e.Title),
            Classification("urn:uuid:93606bcf-9494-43ec-9b4e-a7748d1a838d", "",
                Slot("authorPerson", e.AuthorPerson),
                Slot("authorInstitution", e.AuthorInstitution)),
            e.ClassCode.Length > 0
                ? Classification("urn:uuid:41a5887f-8865-4c09-adf7-e362475b143a", e.ClassCode,
                    Slot("codingScheme", "2.16.840.1.113883.6.1"), Name(e.ClassName))
                : null,
            Identifier("urn:uuid:58a6f841-87b3-4a3e-92fd-a8ffeff98427", patientCx, "XDSDocumentEntry.patientId"),
            Identifier("urn:uuid:2e82c1f6-a085-4c72-9da3-8640a32e42ab", e.UniqueId, "XDSDocumentEntry.uniqueId"));
    }

    /// <summary>
    /// ITI-43: multipart/related answer, part 1 the SOAP envelope (xop:Include references), then one
    /// part per found document carrying the CDA bytes. Nothing found: a SOAP fault with status 500,
    /// since the client does not look into a 200 answer for errors here.
    /// </summary>
    private IResult Retrieve(SoapRequest request, RegistryKind registry)
    {
        var documents = new List<(XElement Request, DocEntry Entry)>();
        var missing = new List<string>();
        foreach (var documentRequest in request.Payload.Named("DocumentRequest"))
        {
            var uniqueId = documentRequest.Text("DocumentUniqueId");
            var repository = documentRequest.Text("RepositoryUniqueId");
            var entry = repository == RepositoryId(registry)
                ? data.Persons.SelectMany(p => Entries(registry, p)).FirstOrDefault(e => e.UniqueId == uniqueId)
                : null;
            if (entry == null) missing.Add(uniqueId);
            else documents.Add((documentRequest, entry));
        }
        logger.LogInformation("Retrieve {registry}: {found} found, missing: {missing}", registry, documents.Count, string.Join(",", missing));

        if (documents.Count == 0)
        {
            return IheSoap.Fault12(missing.Count == 0
                ? "Kein Dokument angefragt"
                : $"Dokument {string.Join(", ", missing)} nicht gefunden (XDSDocumentUniqueIdError)", status: 500);
        }

        XNamespace xdsb = IheXml.Xdsb;
        var response = new XElement(xdsb + "RetrieveDocumentSetResponse",
            new XAttribute(XNamespace.Xmlns + "xdsb", xdsb),
            new XAttribute(XNamespace.Xmlns + "rs", IheXml.Rs),
            new XAttribute(XNamespace.Xmlns + "xop", IheXml.Xop),
            new XElement(IheXml.Rs + "RegistryResponse",
                new XAttribute("status", missing.Count == 0
                    ? "urn:oasis:names:tc:ebxml-regrep:ResponseStatusType:Success"
                    : "urn:ihe:iti:2007:ResponseStatusType:PartialSuccess"),
                missing.Count == 0
                    ? null
                    : new XElement(IheXml.Rs + "RegistryErrorList", missing.Select(m =>
                        new XElement(IheXml.Rs + "RegistryError",
                            new XAttribute("errorCode", "XDSDocumentUniqueIdError"),
                            new XAttribute("codeContext", $"Dokument {m} nicht gefunden"),
                            new XAttribute("severity", "urn:oasis:names:tc:ebxml-regrep:ErrorSeverityType:Error"),
                            new XAttribute("location", ""))))),
            documents.Select((d, i) => new XElement(xdsb + "DocumentResponse",
                new XElement(xdsb + "HomeCommunityId", IheSettings.HomeCommunityId),
                new XElement(xdsb + "RepositoryUniqueId", RepositoryId(registry)),
                new XElement(xdsb + "DocumentUniqueId", d.Entry.UniqueId),
                new XElement(xdsb + "mimeType", "text/xml"),
                new XElement(xdsb + "Document", new XElement(IheXml.Xop + "Include", new XAttribute("href", $"cid:doc{i}@obnotroservices"))))));
        var envelope = IheSoap.Envelope12("urn:ihe:iti:2007:RetrieveDocumentSetResponse", request.MessageId, response);

        var boundary = "MIMEBoundary_" + Guid.NewGuid().ToString("N");
        const string start = "<root.message@obnotroservices>";
        using var body = new MemoryStream();
        void Write(string s) => body.Write(Encoding.UTF8.GetBytes(s));
        Write($"--{boundary}\r\nContent-Type: application/xop+xml; charset=UTF-8; type=\"application/soap+xml\"\r\nContent-Transfer-Encoding: binary\r\nContent-ID: {start}\r\n\r\n");
        Write(envelope);
        Write("\r\n");
        for (var i = 0; i < documents.Count; i++)
        {
            Write($"--{boundary}\r\nContent-Type: text/xml; charset=UTF-8\r\nContent-Transfer-Encoding: binary\r\nContent-ID: <doc{i}@obnotroservices>\r\n\r\n");
            body.Write(File.ReadAllBytes(documents[i].Entry.Path));
            Write("\r\n");
        }
        Write($"--{boundary}--\r\n");

        return Results.Bytes(body.ToArray(),
            $"multipart/related; boundary=\"{boundary}\"; type=\"application/xop+xml\"; start=\"{start}\"; start-info=\"application/soap+xml\"");
    }
}
