// Stand-in plumbing shared by the national health record endpoints: SOAP 1.1/1.2 and MTOM reading
// and writing, faults, and the plain unsigned SAML assertions in place of the real signed ones.
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace ObnotroServices;

/// <summary>
/// SOAP plumbing shared by the national-record stand-in endpoints: reading a request (plain or
/// MTOM multipart) by element local names, writing SOAP 1.2 answers and faults, and issuing and
/// checking the plain, unsigned SAML 2.0 assertions the services exchange.
/// </summary>
internal static class IheXml
{
    public static readonly XNamespace Soap12 = "http://www.w3.org/2003/05/soap-envelope";
    public static readonly XNamespace Soap11 = "http://schemas.xmlsoap.org/soap/envelope/";
    public static readonly XNamespace Wsa = "http://www.w3.org/2005/08/addressing";
    public static readonly XNamespace Wst = "http://docs.oasis-open.org/ws-sx/ws-trust/200512";
    public static readonly XNamespace Ts = "urn:tiani-spirit:ts";
    public static readonly XNamespace Saml = "urn:oasis:names:tc:SAML:2.0:assertion";
    public static readonly XNamespace Rim = "urn:oasis:names:tc:ebxml-regrep:xsd:rim:3.0";
    public static readonly XNamespace Query = "urn:oasis:names:tc:ebxml-regrep:xsd:query:3.0";
    public static readonly XNamespace Rs = "urn:oasis:names:tc:ebxml-regrep:xsd:rs:3.0";
    public static readonly XNamespace Xdsb = "urn:ihe:iti:xds-b:2007";
    public static readonly XNamespace Xop = "http://www.w3.org/2004/08/xop/include";
    public static readonly XNamespace Hl7 = "urn:hl7-org:v3";

    public const string SsnOid = "1.2.40.0.10.1.4.3.1";
    public const string BpkOid = "1.2.40.0.10.2.1.1.149";

    public const string AttrSubjectId = "urn:oasis:names:tc:xspa:1.0:subject:subject-id";
    public const string AttrOrganization = "urn:oasis:names:tc:xspa:1.0:subject:organization";
    public const string AttrOrganizationId = "urn:oasis:names:tc:xspa:1.0:subject:organization-id";
    public const string AttrRole = "urn:oasis:names:tc:xacml:2.0:subject:role";
    public const string AttrPurposeOfUse = "urn:oasis:names:tc:xspa:1.0:subject:purposeofuse";
    public const string AttrContext = "Context";
    public const string AttrVpnr = "VPNR";

    public static IEnumerable<XElement> Named(this XContainer c, string localName)
        => c == null ? [] : c.Descendants().Where(e => e.Name.LocalName == localName);

    public static XElement First(this XContainer c, string localName) => c.Named(localName).FirstOrDefault();

    public static string Text(this XContainer c, string localName) => c.First(localName)?.Value.Trim() ?? "";

    public static string Attr(this XElement e, string name) => e?.Attribute(name)?.Value ?? "";

    public static string Time(DateTime utc) => utc.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'");

    public static string Hl7Time(DateTime utc) => utc.ToUniversalTime().ToString("yyyyMMddHHmmss");

    /// <summary>A stable urn:uuid for a name (same input, same id).</summary>
    public static string Uuid(string name)
    {
        var hash = MD5.HashData(Encoding.UTF8.GetBytes(name));
        return "urn:uuid:" + new Guid(hash);
    }

    /// <summary>
    /// Splits an HL7 CX identifier "id^^^&amp;oid&amp;ISO" into (id, oid); a bare value gives an
    /// empty oid. Quotes from stored-query values ('…') are removed.
    /// </summary>
    public static (string Id, string Root) ParseCx(string value)
    {
        value = (value ?? "").Trim().Trim('\'').Trim();
        var parts = value.Split('^');
        var id = parts[0].Trim();
        var root = "";
        if (parts.Length >= 4)
        {
            var authority = parts[3].Split('&');
            root = authority.Length > 1 ? authority[1] : authority[0];
        }
        return (id, root.Replace("urn:oid:", ""));
    }

    /// <summary>The person a CX (or bare) identifier names: bPK or SSN by its root; a bare value may be either.</summary>
    public static SampleData.Person FindPerson(this SampleData data, string value)
    {
        var (id, root) = ParseCx(value);
        if (id.Length == 0) return null;
        return root switch
        {
            BpkOid => data.FindByBpk(id),
            SsnOid => data.FindBySsn(id),
            _ => data.FindBySsn(id) ?? data.FindByBpk(id),
        };
    }
}

/// <summary>A fault to send back; the message is what the client shows.</summary>
internal sealed class SoapFault(string message, bool receiver = false) : Exception(message)
{
    public bool Receiver { get; } = receiver;
}

/// <summary>
/// An incoming SOAP request, read leniently: SOAP 1.1 or 1.2, plain or as the root part of an MTOM
/// multipart body; everything is found by local name.
/// </summary>
internal sealed class SoapRequest
{
    public XElement Header { get; private init; }
    /// <summary>The first element inside the SOAP Body.</summary>
    public XElement Payload { get; private init; }
    /// <summary>The action from the Content-Type parameter, else from wsa:Action.</summary>
    public string Action { get; private init; }
    public string MessageId { get; private init; }
    /// <summary>The SAML assertion in the security header, if any.</summary>
    public XElement Assertion { get; private init; }

    public static async Task<SoapRequest> ReadAsync(HttpRequest request)
    {
        using var buffer = new MemoryStream();
        await request.Body.CopyToAsync(buffer);
        var text = Encoding.UTF8.GetString(buffer.ToArray()).TrimStart('\uFEFF');
        var contentType = request.ContentType ?? "";
        var action = Parameter(contentType, "action");

        if (contentType.StartsWith("multipart/", StringComparison.OrdinalIgnoreCase))
        {
            var (partHeaders, partBody) = RootPart(text, Parameter(contentType, "boundary"));
            action ??= Parameter(partHeaders, "action");
            text = partBody;
        }

        XDocument document;
        try
        {
            document = XDocument.Parse(text.Trim());
        }
        catch (Exception e)
        {
            throw new SoapFault("Ungültige XML-Nachricht: " + e.Message);
        }

        var envelope = document.Root;
        var header = envelope?.Elements().FirstOrDefault(e => e.Name.LocalName == "Header");
        var body = envelope?.Elements().FirstOrDefault(e => e.Name.LocalName == "Body");
        if (envelope?.Name.LocalName != "Envelope" || body == null)
        {
            throw new SoapFault("Keine SOAP-Nachricht");
        }

        return new SoapRequest
        {
            Header = header,
            Payload = body.Elements().FirstOrDefault(),
            Action = action ?? header.Text("Action"),
            MessageId = header.Text("MessageID"),
            Assertion = header.Named("Assertion").FirstOrDefault(e => e.Name.Namespace == IheXml.Saml),
        };
    }

    /// <summary>A parameter of a Content-Type value (quotes removed), or null.</summary>
    public static string Parameter(string contentType, string name)
    {
        foreach (var part in SplitParameters(contentType ?? "").Skip(1))
        {
            var eq = part.IndexOf('=');
            if (eq > 0 && part[..eq].Trim().Equals(name, StringComparison.OrdinalIgnoreCase))
            {
                return part[(eq + 1)..].Trim().Trim('"');
            }
        }
        return null;
    }

    private static IEnumerable<string> SplitParameters(string value)
    {
        var current = new StringBuilder();
        var quoted = false;
        foreach (var c in value)
        {
            if (c == '"') quoted = !quoted;
            if (c == ';' && !quoted)
            {
                yield return current.ToString();
                current.Clear();
            }
            else
            {
                current.Append(c);
            }
        }
        yield return current.ToString();
    }

    /// <summary>The headers (Content-Type line) and body text of the first part of a multipart body.</summary>
    private static (string ContentType, string Body) RootPart(string text, string boundary)
    {
        if (string.IsNullOrEmpty(boundary)) throw new SoapFault("Multipart ohne boundary");
        var parts = text.Split("--" + boundary);
        var part = parts.Skip(1).FirstOrDefault(p => !p.StartsWith("--")) ?? throw new SoapFault("Leere Multipart-Nachricht");
        var split = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
        var skip = 4;
        if (split < 0)
        {
            split = part.IndexOf("\n\n", StringComparison.Ordinal);
            skip = 2;
        }
        if (split < 0) throw new SoapFault("Multipart-Teil ohne Inhalt");
        var headers = part[..split];
        var contentType = headers.Split('\n')
            .Select(l => l.Trim())
            .FirstOrDefault(l => l.StartsWith("Content-Type:", StringComparison.OrdinalIgnoreCase))?["Content-Type:".Length..] ?? "";
        return (contentType, part[(split + skip)..]);
    }
}

/// <summary>Answers: SOAP 1.2 envelopes, faults and the SAML assertions.</summary>
internal static class IheSoap
{
    /// <summary>A SOAP 1.2 answer with WS-Addressing action and RelatesTo, serialized without indentation.</summary>
    public static IResult Soap12(string action, string relatesTo, params XElement[] body)
        => Results.Text(Envelope12(action, relatesTo, body), "application/soap+xml; charset=utf-8", Encoding.UTF8);

    public static string Envelope12(string action, string relatesTo, params XElement[] body)
    {
        var header = new XElement(IheXml.Soap12 + "Header",
            new XElement(IheXml.Wsa + "Action", new XAttribute(IheXml.Soap12 + "mustUnderstand", "1"), action),
            new XElement(IheXml.Wsa + "MessageID", "urn:uuid:" + Guid.NewGuid()));
        if (!string.IsNullOrEmpty(relatesTo)) header.Add(new XElement(IheXml.Wsa + "RelatesTo", relatesTo));
        var envelope = new XElement(IheXml.Soap12 + "Envelope",
            new XAttribute(XNamespace.Xmlns + "soap", IheXml.Soap12),
            new XAttribute(XNamespace.Xmlns + "wsa", IheXml.Wsa),
            header,
            new XElement(IheXml.Soap12 + "Body", body));
        return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + envelope.ToString(SaveOptions.DisableFormatting);
    }

    /// <summary>
    /// A SOAP 1.2 fault. Sent with status 200 by default: the client reads fault texts only from a
    /// 200 answer (any other status becomes "Status: …" with the whole body).
    /// </summary>
    public static IResult Fault12(string message, bool receiver = false, int status = 200)
    {
        var envelope = new XElement(IheXml.Soap12 + "Envelope",
            new XAttribute(XNamespace.Xmlns + "soap", IheXml.Soap12),
            new XElement(IheXml.Soap12 + "Body",
                new XElement(IheXml.Soap12 + "Fault",
                    new XElement(IheXml.Soap12 + "Code",
                        new XElement(IheXml.Soap12 + "Value", receiver ? "soap:Receiver" : "soap:Sender")),
                    new XElement(IheXml.Soap12 + "Reason",
                        new XElement(IheXml.Soap12 + "Text", new XAttribute(XNamespace.Xml + "lang", "de"), message)))));
        return Results.Text("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + envelope.ToString(SaveOptions.DisableFormatting),
            "application/soap+xml; charset=utf-8", Encoding.UTF8, status);
    }

    /// <summary>A SOAP 1.1 fault (GINS speaks SOAP 1.1), status 500 as SOAP 1.1 prescribes.</summary>
    public static IResult Fault11(string message, bool receiver = false)
    {
        var envelope = new XElement(IheXml.Soap11 + "Envelope",
            new XAttribute(XNamespace.Xmlns + "soap", IheXml.Soap11),
            new XElement(IheXml.Soap11 + "Body",
                new XElement(IheXml.Soap11 + "Fault",
                    new XElement("faultcode", receiver ? "soap:Server" : "soap:Client"),
                    new XElement("faultstring", message))));
        return Results.Text("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + envelope.ToString(SaveOptions.DisableFormatting),
            "text/xml; charset=utf-8", Encoding.UTF8, 500);
    }

    /// <summary>A WS-Trust answer: one RequestSecurityTokenResponse in a collection.</summary>
    public static XElement TrustResponse(params object[] content)
        => new(IheXml.Wst + "RequestSecurityTokenResponseCollection",
            new XAttribute(XNamespace.Xmlns + "wst", IheXml.Wst),
            new XElement(IheXml.Wst + "RequestSecurityTokenResponse", content));
}

/// <summary>
/// The parts of an assertion the services look at.
/// </summary>
internal sealed record SamlInfo(string Issuer, string Subject, DateTime NotOnOrAfter, IReadOnlyDictionary<string, string> Attributes)
{
    public string this[string name] => Attributes.TryGetValue(name, out var v) ? v : "";

    public static SamlInfo Read(XElement assertion)
    {
        if (assertion == null) return null;
        var attributes = new Dictionary<string, string>();
        foreach (var a in assertion.Named("Attribute"))
        {
            attributes.TryAdd(a.Attr("Name"), a.Text("AttributeValue"));
        }
        var conditions = assertion.First("Conditions");
        var notOnOrAfter = DateTime.TryParse(conditions.Attr("NotOnOrAfter"), null, System.Globalization.DateTimeStyles.AdjustToUniversal, out var t)
            ? t
            : DateTime.MinValue;
        return new SamlInfo(assertion.Text("Issuer"), assertion.First("Subject").Text("NameID"), notOnOrAfter, attributes);
    }
}

internal static class Saml
{
    public const string IdpIssuer = "urn:obnotroservices:idp";
    public const string GinsIssuer = "urn:obnotroservices:gins-sts";
    public const string EtsIssuer = "urn:obnotroservices:ets";

    /// <summary>
    /// A plain, unsigned SAML 2.0 assertion that declares its own saml2 prefix, so it can be cut out
    /// of the answer and parsed on its own.
    /// </summary>
    public static XElement Create(string issuer, string subject, DateTime notOnOrAfter, string authnContext, IEnumerable<(string Name, string Value)> attributes)
    {
        var s = IheXml.Saml;
        var now = DateTime.UtcNow;
        return new XElement(s + "Assertion",
            new XAttribute(XNamespace.Xmlns + "saml2", s),
            new XAttribute("ID", "_" + Guid.NewGuid().ToString("N")),
            new XAttribute("IssueInstant", IheXml.Time(now)),
            new XAttribute("Version", "2.0"),
            new XElement(s + "Issuer", issuer),
            new XElement(s + "Subject",
                new XElement(s + "NameID", new XAttribute("Format", "urn:oasis:names:tc:SAML:1.1:nameid-format:unspecified"), subject),
                new XElement(s + "SubjectConfirmation", new XAttribute("Method", "urn:oasis:names:tc:SAML:2.0:cm:bearer"))),
            new XElement(s + "Conditions",
                new XAttribute("NotBefore", IheXml.Time(now.AddMinutes(-1))),
                new XAttribute("NotOnOrAfter", IheXml.Time(notOnOrAfter))),
            new XElement(s + "AuthnStatement",
                new XAttribute("AuthnInstant", IheXml.Time(now)),
                new XElement(s + "AuthnContext", new XElement(s + "AuthnContextClassRef", authnContext))),
            new XElement(s + "AttributeStatement",
                attributes.Where(a => !string.IsNullOrEmpty(a.Value)).Select(a =>
                    new XElement(s + "Attribute",
                        new XAttribute("Name", a.Name),
                        new XAttribute("NameFormat", "urn:oasis:names:tc:SAML:2.0:attrname-format:uri"),
                        new XElement(s + "AttributeValue", a.Value)))));
    }

    /// <summary>
    /// The assertion of a request, which must have been issued by one of the given issuers and not
    /// be expired; otherwise a fault.
    /// </summary>
    public static SamlInfo Require(SoapRequest request, params string[] issuers)
    {
        var info = SamlInfo.Read(request.Assertion) ?? throw new SoapFault("Keine SAML-Assertion im Security-Header");
        if (!issuers.Contains(info.Issuer))
        {
            throw new SoapFault($"Assertion von '{info.Issuer}' wird hier nicht akzeptiert");
        }
        if (info.NotOnOrAfter <= DateTime.UtcNow)
        {
            throw new SoapFault("Assertion abgelaufen");
        }
        return info;
    }
}
