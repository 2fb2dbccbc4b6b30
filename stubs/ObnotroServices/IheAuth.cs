// Stand-in for the sign-in side of the national health record: the GINO card reader, the GINS
// dialog and STS (svc engine), the a1 identity provider and the ETS that issues HCP assertions.
using System.Collections.Concurrent;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Xml.Linq;

namespace ObnotroServices;

/// <summary>
/// Sign-in side: GINO card reader (REST), GINS dialog and STS (SOAP 1.1), IdP STS (A1, password
/// or certificate) and ETS (HCP and context assertions).
/// </summary>
internal sealed partial class IheServices
{
    private sealed class Dialog
    {
        public string Vpnr { get; init; }
        public string OrdinationId { get; init; }
        public string TaetigkeitsBereichId { get; init; }
        public string Surname { get; set; }
        public string Givenname { get; set; }
        public int Role { get; set; }
    }

    /// <summary>Card tokens handed out by the reader (token → VPNR).</summary>
    private readonly ConcurrentDictionary<string, string> _cardTokens = new();
    private readonly ConcurrentDictionary<string, Dialog> _dialogs = new();

    private const string OrdinationId = "1";
    private const string TaetigkeitsBereichId = "1";

    // ---------------------------------------------------------------- GINO

    /// <summary>
    /// POST …/gino/v2/status. {} → the card in the reader; {"sigType":"vp","pin":…} → with the
    /// o-card's token. A wrong PIN answers 500 with the reader's error body.
    /// </summary>
    public async Task<IResult> GinoStatus(HttpRequest request)
    {
        using var reader = new StreamReader(request.Body, Encoding.UTF8);
        var text = await reader.ReadToEndAsync();
        JsonNode body;
        try
        {
            body = string.IsNullOrWhiteSpace(text) ? new JsonObject() : JsonNode.Parse(text) ?? new JsonObject();
        }
        catch (JsonException e)
        {
            return GinoError("400", "Ungültige Anfrage: " + e.Message);
        }

        var sigType = body["sigType"]?.GetValue<string>();
        var pin = body["pin"]?.GetValue<string>();
        var card = settings.Card;

        var slot = new JsonObject { ["registered"] = card, ["sig"] = "" };
        if (card is "o-card" or "e-card")
        {
            slot["cardData"] = card == "o-card"
                ? new JsonObject
                {
                    ["cardType"] = "o-card",
                    ["nummer"] = settings.Vpnr,
                    ["nachname"] = settings.FacilityName,
                }
                : new JsonObject { ["cardType"] = "e-card" };
        }

        if (sigType == "vp")
        {
            if (card != "o-card")
            {
                return GinoError("CARD", "Keine o-card im Lesegerät");
            }
            // Any non-empty PIN is accepted when settings.Pin is empty, and otherwise the PIN is
            // compared with that setting, whereas a real card reader has the card itself verify
            // the PIN.
            if (string.IsNullOrEmpty(pin) || (!string.IsNullOrEmpty(settings.Pin) && pin != settings.Pin))
            {
                return GinoError("PIN", "PIN falsch");
            }
            var token = Convert.ToBase64String(Guid.NewGuid().ToByteArray()).TrimEnd('=');
            _cardTokens[token] = settings.Vpnr;
            slot["token"] = new JsonObject { ["value"] = token, ["svnr"] = "", ["vpnr"] = settings.Vpnr };
            logger.LogInformation("GINO: o-card token for VPNR {vpnr}", settings.Vpnr);
        }

        var response = new JsonObject
        {
            ["status"] = new JsonObject { ["baseContact"] = slot },
            ["handle"] = Guid.NewGuid().ToString("N"),
        };
        return Results.Text(response.ToJsonString(), "application/json; charset=utf-8");
    }

    private static IResult GinoError(string code, string text)
        => Results.Text(new JsonObject { ["code"] = code, ["detailCode"] = "", ["text"] = text }.ToJsonString(),
            "application/json; charset=utf-8", Encoding.UTF8, 500);

    // ---------------------------------------------------------------- GINS

    /// <summary>POST /auth/1: authenticateDialog (card token → dialog) or setDialogAddress (user and role).</summary>
    public IResult GinsAuth(SoapRequest request)
    {
        switch (request.Payload?.Name.LocalName)
        {
            case "authenticateDialog":
            {
                var token = request.Payload.Text("cardToken");
                if (!_cardTokens.TryRemove(token, out var vpnr))
                {
                    throw new SoapFault("Ungültiges Karten-Token");
                }
                if (request.Payload.Text("herstellerId").Length == 0 || request.Payload.Text("produktId").Length == 0)
                {
                    throw new SoapFault("Produktinformation (herstellerId, produktId) fehlt");
                }

                var dialogId = Guid.NewGuid().ToString("N");
                _dialogs[dialogId] = new Dialog { Vpnr = vpnr, OrdinationId = OrdinationId, TaetigkeitsBereichId = TaetigkeitsBereichId };
                logger.LogInformation("GINS: dialog {dialog} for VPNR {vpnr}", dialogId, vpnr);

                // One value per line: the client reads it with line-bound regular expressions.
                var e = (string s) => SecurityElement.Escape(s);
                var xml = $"""
                    <?xml version="1.0" encoding="UTF-8"?>
                    <soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">
                    <soap:Body>
                    <authenticateDialogResponse xmlns="urn:gins:auth:1">
                    <return>
                    <dialogId>{e(dialogId)}</dialogId>
                    <vertragspartner>
                    <vpnr>{e(vpnr)}</vpnr>
                    <name>{e(settings.FacilityName)}</name>
                    <ordination>
                    <ordinationId>{e(OrdinationId)}</ordinationId>
                    <taetigkeitsBereich>
                    <id>{e(TaetigkeitsBereichId)}</id>
                    <code>PFL</code>
                    <text>Pflege</text>
                    </taetigkeitsBereich>
                    </ordination>
                    </vertragspartner>
                    </return>
                    </authenticateDialogResponse>
                    </soap:Body>
                    </soap:Envelope>
                    """;
                return Results.Text(xml, "text/xml; charset=utf-8");
            }
            case "setDialogAddress":
            {
                var dialog = FindDialog(request.Payload.Text("dialogId"));
                if (request.Payload.Text("ordinationId") != dialog.OrdinationId
                    || request.Payload.Text("taetigkeitsBereichId") != dialog.TaetigkeitsBereichId)
                {
                    throw new SoapFault("Ordination oder Tätigkeitsbereich passt nicht zum Dialog");
                }
                var role = int.TryParse(request.Payload.Text("rolle"), out var r) ? r : 0;
                if (role is not (702 or 703))
                {
                    throw new SoapFault($"Rolle '{request.Payload.Text("rolle")}' ist nicht zulässig");
                }
                var user = request.Payload.First("gdaMa");
                dialog.Surname = user.Text("zuname");
                dialog.Givenname = user.Text("vorname");
                dialog.Role = role;
                if (dialog.Surname.Length == 0)
                {
                    throw new SoapFault("Name des Mitarbeiters fehlt");
                }
                return Results.Text(
                    """<?xml version="1.0" encoding="UTF-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/"><soap:Body><setDialogAddressResponse xmlns="urn:gins:auth:1"/></soap:Body></soap:Envelope>""",
                    "text/xml; charset=utf-8");
            }
            default:
                throw new SoapFault($"Unbekannte Operation '{request.Payload?.Name.LocalName}'");
        }
    }

    /// <summary>POST /sts/5: requestSamlAssertion → the identity assertion as text in samlTicket.</summary>
    public IResult GinsSts(SoapRequest request)
    {
        if (request.Payload?.Name.LocalName != "requestSamlAssertion")
        {
            throw new SoapFault($"Unbekannte Operation '{request.Payload?.Name.LocalName}'");
        }
        var dialog = FindDialog(request.Payload.Text("dialogId"));
        if (dialog.Role == 0)
        {
            throw new SoapFault("Dialog hat keine Adresse (setDialogAddress fehlt)");
        }

        // ticketSubject: …/Vertragspartner?VPNR=<vpnr>&GDAMA=<Surname+Given>
        var subject = request.Payload.Text("ticketSubject");
        var query = subject.Contains('?') ? subject[(subject.IndexOf('?') + 1)..] : "";
        var parameters = query.Split('&', StringSplitOptions.RemoveEmptyEntries)
            .Select(p => p.Split('=', 2))
            .ToDictionary(p => p[0], p => p.Length > 1 ? Uri.UnescapeDataString(p[1]) : "");
        if (!parameters.TryGetValue("VPNR", out var vpnr) || vpnr != dialog.Vpnr)
        {
            throw new SoapFault("VPNR des Tickets passt nicht zum Dialog");
        }

        var name = $"{dialog.Givenname} {dialog.Surname}".Trim();
        var assertion = Saml.Create(Saml.GinsIssuer, name, DateTime.UtcNow + settings.AssertionLifetime,
            "urn:oasis:names:tc:SAML:2.0:ac:classes:Smartcard",
            [
                (IheXml.AttrSubjectId, name),
                (IheXml.AttrRole, dialog.Role.ToString()),
                (IheXml.AttrOrganization, settings.FacilityName),
                (IheXml.AttrOrganizationId, settings.FacilityOid),
                (IheXml.AttrVpnr, dialog.Vpnr),
            ]);
        logger.LogInformation("GINS: identity assertion for {name}", name);

        XNamespace sts = "urn:gins:sts:5";
        var envelope = new XElement(IheXml.Soap11 + "Envelope",
            new XAttribute(XNamespace.Xmlns + "soap", IheXml.Soap11),
            new XElement(IheXml.Soap11 + "Body",
                new XElement(sts + "requestSamlAssertionResponse",
                    new XAttribute("xmlns", sts.NamespaceName),
                    // The assertion travels as (escaped) text, exactly from <saml2:Assertion to its end.
                    new XElement(sts + "samlTicket", assertion.ToString(SaveOptions.DisableFormatting)))));
        return Results.Text("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + envelope.ToString(SaveOptions.DisableFormatting),
            "text/xml; charset=utf-8", Encoding.UTF8);
    }

    private Dialog FindDialog(string dialogId)
        => _dialogs.TryGetValue(dialogId ?? "", out var dialog) ? dialog : throw new SoapFault("Unbekannter Dialog");

    // ---------------------------------------------------------------- IdP (A1)

    /// <summary>
    /// POST {Idp}: WS-Trust Issue with a UsernameToken (password login) or with a
    /// BinarySecurityToken (certificate login; the signature is not checked) → identity assertion.
    /// </summary>
    public IResult Idp(SoapRequest request)
    {
        if (request.Payload?.Name.LocalName != "RequestSecurityToken")
        {
            throw new SoapFault("RequestSecurityToken erwartet");
        }

        string subject, organization, role = "", purpose = "", method;
        var usernameToken = request.Header.First("UsernameToken");
        var certificateToken = request.Header.First("BinarySecurityToken");
        if (usernameToken != null)
        {
            subject = usernameToken.Text("Username");
            // Only presence is checked here: no account is looked up and the password is never
            // compared, so any non-empty user name and password pair signs in, unlike a real
            // identity provider.
            if (subject.Length == 0 || usernameToken.Text("Password").Length == 0)
            {
                throw new SoapFault("Anmeldung fehlgeschlagen: Benutzer oder Passwort fehlt");
            }
            organization = settings.FacilityName;
            method = "urn:oasis:names:tc:SAML:2.0:ac:classes:PasswordProtectedTransport";
        }
        else if (certificateToken != null)
        {
            X509Certificate2 certificate;
            try
            {
                certificate = X509CertificateLoader.LoadCertificate(Convert.FromBase64String(certificateToken.Value.Trim()));
            }
            catch (Exception e)
            {
                throw new SoapFault("Ungültiges Zertifikat: " + e.Message);
            }
            if (request.Header.First("Signature") == null)
            {
                throw new SoapFault("Nachricht ist nicht signiert");
            }
            // Only the certificate's end date is tested, against local time; its start date and
            // issuer chain are not, so any parseable certificate that has not yet expired is
            // accepted, where a real identity provider accepts only certificates it trusts.
            if (certificate.NotAfter < DateTime.Now)
            {
                throw new SoapFault("Zertifikat abgelaufen");
            }
            var claims = request.Payload.Named("Attribute").ToDictionary(a => a.Attr("Name"), a => a.Text("AttributeValue"));
            subject = claims.GetValueOrDefault(IheXml.AttrSubjectId, "");
            role = claims.GetValueOrDefault(IheXml.AttrRole, "");
            purpose = claims.GetValueOrDefault(IheXml.AttrPurposeOfUse, "");
            organization = certificate.GetNameInfo(X509NameType.SimpleName, false);
            if (subject.Length == 0)
            {
                throw new SoapFault("subject-id fehlt");
            }
            method = "urn:oasis:names:tc:SAML:2.0:ac:classes:X509";
        }
        else
        {
            throw new SoapFault("Kein UsernameToken und kein Zertifikat im Security-Header");
        }

        var assertion = Saml.Create(Saml.IdpIssuer, subject, DateTime.UtcNow + settings.AssertionLifetime, method,
            [
                (IheXml.AttrSubjectId, subject),
                (IheXml.AttrRole, role == "0" ? "" : role),
                (IheXml.AttrPurposeOfUse, purpose),
                (IheXml.AttrOrganization, organization),
                (IheXml.AttrOrganizationId, settings.FacilityOid),
            ]);
        logger.LogInformation("IdP: identity assertion for {subject}", subject);
        return IheSoap.Soap12("http://docs.oasis-open.org/ws-sx/ws-trust/200512/RSTRC/IssueFinal", request.MessageId,
            IheSoap.TrustResponse(
                new XElement(IheXml.Wst + "TokenType", "http://docs.oasis-open.org/wss/oasis-wss-saml-token-profile-1.1#SAMLV2.0"),
                new XElement(IheXml.Wst + "RequestedSecurityToken", assertion)));
    }

    // ---------------------------------------------------------------- ETS

    /// <summary>
    /// POST …/ETS: identity assertion + role claim → HCP assertion; HCP assertion + Context claim
    /// → context (e-Impfpass) assertion.
    /// </summary>
    public IResult Ets(SoapRequest request)
    {
        if (request.Payload?.Name.LocalName != "RequestSecurityToken")
        {
            throw new SoapFault("RequestSecurityToken erwartet");
        }
        var claims = request.Payload.Named("Attribute").ToDictionary(a => a.Attr("Name"), a => a.Text("AttributeValue"));

        XElement assertion;
        if (claims.TryGetValue(IheXml.AttrRole, out var roleText))
        {
            var identity = Saml.Require(request, Saml.IdpIssuer, Saml.GinsIssuer);
            if (!int.TryParse(roleText, out var role) || role is not (702 or 703))
            {
                throw new SoapFault($"Rolle '{roleText}' ist nicht zulässig");
            }
            assertion = Saml.Create(Saml.EtsIssuer, identity.Subject, Earlier(identity.NotOnOrAfter),
                "urn:oasis:names:tc:SAML:2.0:ac:classes:PreviousSession",
                [
                    (IheXml.AttrSubjectId, identity[IheXml.AttrSubjectId]),
                    (IheXml.AttrRole, role.ToString()),
                    (IheXml.AttrPurposeOfUse, "TREATMENT"),
                    (IheXml.AttrOrganization, identity[IheXml.AttrOrganization]),
                    (IheXml.AttrOrganizationId, identity[IheXml.AttrOrganizationId]),
                ]);
            logger.LogInformation("ETS: HCP assertion for {subject}, role {role}", identity.Subject, role);
        }
        else if (claims.TryGetValue(IheXml.AttrContext, out var context))
        {
            var hcp = Saml.Require(request, Saml.EtsIssuer);
            if (hcp[IheXml.AttrRole].Length == 0)
            {
                throw new SoapFault("Kontext-Assertion nur mit HCP-Assertion");
            }
            if (context.Length == 0)
            {
                throw new SoapFault("Kontext fehlt");
            }
            assertion = Saml.Create(Saml.EtsIssuer, hcp.Subject, Earlier(hcp.NotOnOrAfter),
                "urn:oasis:names:tc:SAML:2.0:ac:classes:PreviousSession",
                [
                    (IheXml.AttrSubjectId, hcp[IheXml.AttrSubjectId]),
                    (IheXml.AttrRole, hcp[IheXml.AttrRole]),
                    (IheXml.AttrContext, context),
                    (IheXml.AttrPurposeOfUse, "TREATMENT"),
                    (IheXml.AttrOrganization, hcp[IheXml.AttrOrganization]),
                    (IheXml.AttrOrganizationId, hcp[IheXml.AttrOrganizationId]),
                ]);
            logger.LogInformation("ETS: context {context} assertion for {subject}", context, hcp.Subject);
        }
        else
        {
            throw new SoapFault("Weder Rolle noch Kontext angefragt");
        }

        return IheSoap.Soap12("http://docs.oasis-open.org/ws-sx/ws-trust/200512/RSTRC/IssueFinal", request.MessageId,
            IheSoap.TrustResponse(
                new XElement(IheXml.Wst + "TokenType", "http://docs.oasis-open.org/wss/oasis-wss-saml-token-profile-1.1#SAMLV2.0"),
                // No whitespace around the assertion: the client takes this element's InnerXml.
                new XElement(IheXml.Wst + "RequestedSecurityToken", assertion)));
    }

    private DateTime Earlier(DateTime notOnOrAfter)
    {
        var limit = DateTime.UtcNow + settings.AssertionLifetime;
        return notOnOrAfter < limit ? notOnOrAfter : limit;
    }
}
