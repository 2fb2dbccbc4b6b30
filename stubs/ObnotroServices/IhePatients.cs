// Stand-in for the national health record's patient services: the patient index (PDQ, ZPI and
// local), contact confirmations (KBS) and the opt-out status (PAP).
using System.Xml.Linq;

namespace ObnotroServices;

/// <summary>
/// Patient side: PDQ (ITI-47, ZPI and local), KBS contact confirmations (the state per SSN is
/// SampleData.Contacts; the confirmation records with their TRIDs are kept here) and PAP opt-out
/// status.
/// </summary>
internal sealed partial class IheServices
{
    private const string LocalIdOid = "1.2.40.0.34.99.2";

    // ---------------------------------------------------------------- PDQ

    /// <summary>
    /// PRPA_IN201305UV02 by livingSubjectId (SSN or bPK) → PRPA_IN201306UV02 with the patient
    /// (unprefixed elements in the HL7 v3 namespace), or queryResponseCode NF without a subject.
    /// ZPI returns the SSN and bPK ids; the local index its own id and the SSN.
    /// </summary>
    public IResult Pdq(SoapRequest request, bool zpi)
    {
        if (request.Payload?.Name.LocalName != "PRPA_IN201305UV02")
        {
            throw new SoapFault("PRPA_IN201305UV02 erwartet");
        }
        // In this stub the assertion is checked only for its issuer and its NotOnOrAfter time, and
        // no signature is verified, whereas the real national services exchange signed assertions.
        Saml.Require(request, Saml.EtsIssuer);

        // Only livingSubjectId is read, and only an SSN or bPK root can match a person, so any
        // other root or query parameter answers NF; ITI-47 also defines demographic parameters
        // such as name and birth time, which this stub ignores.
        var value = request.Payload.First("livingSubjectId").First("value");
        var root = value.Attr("root");
        var extension = value.Attr("extension");
        var person = root switch
        {
            IheXml.BpkOid => data.FindByBpk(extension),
            IheXml.SsnOid => data.FindBySsn(extension),
            _ => null,
        };
        logger.LogInformation("PDQ ({index}): {root}/{id} → {found}", zpi ? "ZPI" : "local", root, extension, person != null);

        XNamespace v3 = IheXml.Hl7;
        var queryId = request.Payload.First("queryByParameter").First("queryId");
        var controlAct = new XElement(v3 + "controlActProcess", new XAttribute("classCode", "CACT"), new XAttribute("moodCode", "EVN"),
            new XElement(v3 + "code", new XAttribute("code", "PRPA_TE201306UV02"), new XAttribute("codeSystem", "2.16.840.1.113883.1.6")));

        if (person != null)
        {
            var ids = zpi
                ? new[] { (IheXml.SsnOid, person.Ssn), (IheXml.BpkOid, person.Bpk) }
                : new[] { (LocalIdOid, person.LocalId), (IheXml.SsnOid, person.Ssn) };
            var birth = person.Birthdate.ToString("yyyyMMdd");
            controlAct.Add(new XElement(v3 + "subject", new XAttribute("typeCode", "SUBJ"),
                new XElement(v3 + "registrationEvent", new XAttribute("classCode", "REG"), new XAttribute("moodCode", "EVN"),
                    new XElement(v3 + "statusCode", new XAttribute("code", "active")),
                    new XElement(v3 + "subject1", new XAttribute("typeCode", "SBJ"),
                        new XElement(v3 + "patient", new XAttribute("classCode", "PAT"),
                            ids.Select(i => new XElement(v3 + "id", new XAttribute("root", i.Item1), new XAttribute("extension", i.Item2))),
                            new XElement(v3 + "statusCode", new XAttribute("code", "active")),
                            new XElement(v3 + "patientPerson",
                                new XElement(v3 + "name",
                                    new XElement(v3 + "given", person.GivenName),
                                    new XElement(v3 + "family", person.FamilyName)),
                                new XElement(v3 + "administrativeGenderCode",
                                    new XAttribute("code", person.Gender == "M" ? "M" : person.Gender is "F" or "W" ? "F" : "UN"),
                                    new XAttribute("codeSystem", "2.16.840.1.113883.5.1")),
                                // The client reads the birth date from the element text, HL7 from @value.
                                new XElement(v3 + "birthTime", new XAttribute("value", birth), birth),
                                zpi
                                    ? new XElement(v3 + "asOtherIDs", new XAttribute("classCode", "PAT"),
                                        new XElement(v3 + "id", new XAttribute("root", IheXml.SsnOid), new XAttribute("extension", person.Ssn)))
                                    : null))))));
        }
        controlAct.Add(new XElement(v3 + "queryAck",
            queryId != null ? new XElement(v3 + "queryId", queryId.Attributes()) : null,
            new XElement(v3 + "queryResponseCode", new XAttribute("code", person != null ? "OK" : "NF")),
            new XElement(v3 + "resultTotalQuantity", new XAttribute("value", person != null ? 1 : 0)),
            new XElement(v3 + "resultCurrentQuantity", new XAttribute("value", person != null ? 1 : 0)),
            new XElement(v3 + "resultRemainingQuantity", new XAttribute("value", 0))));

        var response = new XElement(v3 + "PRPA_IN201306UV02",
            new XAttribute("xmlns", IheXml.Hl7.NamespaceName),
            new XAttribute("ITSVersion", "XML_1.0"),
            new XElement(v3 + "id", new XAttribute("root", "1.2.40.0.34.99.3"), new XAttribute("extension", Guid.NewGuid().ToString("N"))),
            new XElement(v3 + "creationTime", new XAttribute("value", IheXml.Hl7Time(DateTime.UtcNow))),
            new XElement(v3 + "interactionId", new XAttribute("root", "2.16.840.1.113883.1.6"), new XAttribute("extension", "PRPA_IN201306UV02")),
            new XElement(v3 + "processingCode", new XAttribute("code", "P")),
            new XElement(v3 + "processingModeCode", new XAttribute("code", "T")),
            new XElement(v3 + "acceptAckCode", new XAttribute("code", "NE")),
            new XElement(v3 + "acknowledgement",
                new XElement(v3 + "typeCode", new XAttribute("code", "AA")),
                new XElement(v3 + "targetMessage", new XElement(v3 + "id", new XAttribute("extension", request.Payload.First("id").Attr("extension"))))),
            controlAct);
        return IheSoap.Soap12("urn:hl7-org:v3:PRPA_IN201306UV02", request.MessageId, response);
    }

    // ---------------------------------------------------------------- KBS

    private sealed class TrRecord
    {
        public string Trid { get; init; }
        public string Ssn { get; init; }
        public string TrType { get; init; }
        public string IdentMethod { get; init; }
        public string Organisation { get; init; }
        /// <summary>Set for a confirmation handed to another provider; it belongs to that provider.</summary>
        public string DelegateTo { get; init; }
        public DateTime Created { get; init; }
        public string Status { get; set; }
    }

    /// <summary>
    /// In this stub the confirmation records live only in this in-memory list, which the lock in
    /// Kbs guards, so they are lost when the process ends.
    /// </summary>
    private readonly List<TrRecord> _trs = [];

    /// <summary>
    /// POST …/KBS. Issue (ts:TR, K101 create or K103 end), Issue with ts:Delegation, Validate (list)
    /// and Cancel (by TRID).
    /// </summary>
    public IResult Kbs(SoapRequest request)
    {
        if (request.Payload?.Name.LocalName != "RequestSecurityToken")
        {
            throw new SoapFault("RequestSecurityToken erwartet");
        }
        var hcp = Saml.Require(request, Saml.EtsIssuer);
        var requestType = request.Payload.Text("RequestType");
        var claims = request.Payload.First("Claims");
        var organisation = FirstNonEmpty(claims.Text("OrganisationId"), hcp[IheXml.AttrOrganizationId]);
        const string action = "http://docs.oasis-open.org/ws-sx/ws-trust/200512/RSTRC/IssueFinal";

        lock (_trs)
        {
            if (requestType.EndsWith("/Validate") || request.Action?.EndsWith("/Validate") == true)
            {
                var person = Person(claims.Text("PatientId"));
                Sync(person.Ssn, organisation);
                var entries = _trs
                    .Where(t => t.Ssn == person.Ssn)
                    .Where(t => string.IsNullOrEmpty(organisation) || (t.DelegateTo ?? t.Organisation) == organisation)
                    .OrderBy(t => t.Created)
                    .ToList();
                logger.LogInformation("KBS list {ssn}: {count} entries", person.Ssn, entries.Count);
                // No entries: the collection must have no child nodes at all.
                var collection = new XElement(IheXml.Wst + "RequestSecurityTokenResponseCollection",
                    new XAttribute(XNamespace.Xmlns + "wst", IheXml.Wst),
                    new XAttribute(XNamespace.Xmlns + "ts", IheXml.Ts),
                    entries.Select(t => new XElement(IheXml.Wst + "RequestSecurityTokenResponse",
                        new XElement(IheXml.Wst + "TokenType", "http://docs.oasis-open.org/ws-sx/ws-trust/200512/RSTR/Status"),
                        new XElement(IheXml.Wst + "RequestedSecurityToken", Tr(t)))));
                return IheSoap.Soap12(action, request.MessageId, collection);
            }

            if (requestType.EndsWith("/Cancel") || request.Action?.EndsWith("/Cancel") == true)
            {
                var trid = request.Payload.First("CancelTarget").Text("TRID");
                var tr = _trs.FirstOrDefault(t => t.Trid == trid) ?? throw new SoapFault($"Kontaktbestätigung '{trid}' nicht gefunden");
                Sync(tr.Ssn, organisation);
                if (tr.Status != "ACTIVE")
                {
                    throw new SoapFault($"Kontaktbestätigung '{trid}' ist nicht aktiv ({tr.Status})");
                }
                tr.Status = "CANCELLED";
                if (tr.DelegateTo == null && tr.TrType == "K101")
                {
                    data.Contacts[tr.Ssn] = "canceled";
                }
                logger.LogInformation("KBS cancel {trid} ({ssn})", trid, tr.Ssn);
                return IheSoap.Soap12("http://docs.oasis-open.org/ws-sx/ws-trust/200512/RSTR/CancelFinal", request.MessageId,
                    new XElement(IheXml.Wst + "RequestSecurityTokenResponse",
                        new XAttribute(XNamespace.Xmlns + "wst", IheXml.Wst),
                        new XElement(IheXml.Wst + "RequestedTokenCancelled")));
            }

            var delegation = claims.First("Delegation");
            if (delegation != null)
            {
                var person = Person(delegation.Text("PatientId"));
                var target = delegation.Text("DelegateTo").Replace("urn:oid:", "");
                if (target.Length == 0)
                {
                    throw new SoapFault("Empfänger der Delegation fehlt");
                }
                var tr = Add(person.Ssn, "K101", "PIM103", organisation, target);
                logger.LogInformation("KBS delegate {ssn} to {target}: {trid}", person.Ssn, target, tr.Trid);
                return IheSoap.Soap12(action, request.MessageId, IheSoap.TrustResponse(new XElement(IheXml.Wst + "RequestedSecurityToken", Tr(tr))));
            }

            var trClaim = claims.First("TR") ?? throw new SoapFault("Weder ts:TR noch ts:Delegation angegeben");
            {
                var person = Person(trClaim.Text("PatientId"));
                var trType = trClaim.Text("TRType");
                var identMethod = trClaim.Text("IdentMethod");
                Sync(person.Ssn, organisation);
                var active = _trs.FirstOrDefault(t => t.Ssn == person.Ssn && t.DelegateTo == null && t.TrType == "K101" && t.Status == "ACTIVE");
                TrRecord tr;
                switch (trType)
                {
                    case "K101":
                        // A second issue while one is active answers the active one.
                        tr = active ?? Add(person.Ssn, "K101", identMethod, organisation, null);
                        data.Contacts[person.Ssn] = "created";
                        break;
                    case "K103":
                        if (active != null) active.Status = "ENDED";
                        tr = Add(person.Ssn, "K103", identMethod, organisation, null);
                        tr.Status = "COMPLETED";
                        data.Contacts[person.Ssn] = "ended";
                        break;
                    default:
                        throw new SoapFault($"Unbekannter TRType '{trType}'");
                }
                logger.LogInformation("KBS issue {type} {ssn}: {trid}", trType, person.Ssn, tr.Trid);
                return IheSoap.Soap12(action, request.MessageId, IheSoap.TrustResponse(new XElement(IheXml.Wst + "RequestedSecurityToken", Tr(tr))));
            }
        }
    }

    /// <summary>
    /// Brings the records in line with SampleData.Contacts (which others may change too): a
    /// "created" contact has one active K101 record; any other state has none.
    /// </summary>
    private void Sync(string ssn, string organisation)
    {
        var state = data.Contacts.TryGetValue(ssn, out var s) ? s : null;
        var active = _trs.Where(t => t.Ssn == ssn && t.DelegateTo == null && t.TrType == "K101" && t.Status == "ACTIVE").ToList();
        if (state == "created")
        {
            if (active.Count == 0) Add(ssn, "K101", "PIM103", organisation, null);
        }
        else
        {
            foreach (var t in active)
            {
                t.Status = state switch { "ended" => "ENDED", "canceled" => "CANCELLED", _ => "INACTIVE" };
            }
        }
    }

    private TrRecord Add(string ssn, string trType, string identMethod, string organisation, string delegateTo)
    {
        var tr = new TrRecord
        {
            Trid = "TR-" + Guid.NewGuid().ToString("N")[..16],
            Ssn = ssn,
            TrType = trType,
            IdentMethod = string.IsNullOrEmpty(identMethod) ? "PIM103" : identMethod,
            Organisation = organisation,
            DelegateTo = delegateTo,
            Created = DateTime.UtcNow,
            Status = "ACTIVE",
        };
        _trs.Add(tr);
        return tr;
    }

    private static XElement Tr(TrRecord t)
        => new(IheXml.Ts + "TR",
            new XAttribute(XNamespace.Xmlns + "ts", IheXml.Ts),
            new XElement(IheXml.Ts + "TRID", t.Trid),
            new XElement(IheXml.Ts + "TRType", t.TrType),
            new XElement(IheXml.Ts + "IdentMethod", t.IdentMethod),
            new XElement(IheXml.Ts + "TRStatus", t.Status),
            new XElement(IheXml.Ts + "OrganisationId", t.DelegateTo ?? t.Organisation),
            t.DelegateTo != null ? new XElement(IheXml.Ts + "DelegatedBy", t.Organisation) : null,
            new XElement(IheXml.Ts + "Timestamp", t.Created.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'")));

    // ---------------------------------------------------------------- PAP

    /// <summary>
    /// POST …/PAP_GDA: opt-out status by bPK, from SampleData.Person.OptOut. Each Status… element
    /// is "true" while the resident takes part in that area and "false" after an opt-out (the
    /// client reads anything but "true" as false).
    /// </summary>
    public IResult Pap(SoapRequest request)
    {
        if (request.Payload?.Name.LocalName != "RequestSecurityToken")
        {
            throw new SoapFault("RequestSecurityToken erwartet");
        }
        Saml.Require(request, Saml.EtsIssuer);
        var query = request.Payload.First("OptStatusQuery");
        var person = Person(query.Text("PatientId"));
        logger.LogInformation("PAP opt status {ssn}", person.Ssn);
        return IheSoap.Soap12("http://docs.oasis-open.org/ws-sx/ws-trust/200512/RSTRC/IssueFinal", request.MessageId,
            IheSoap.TrustResponse(
                new XElement(IheXml.Wst + "RequestedSecurityToken",
                    new XElement(IheXml.Ts + "OptStatus",
                        new XAttribute(XNamespace.Xmlns + "ts", IheXml.Ts),
                        new XElement(IheXml.Ts + "PatientId", person.Bpk + "^^^&" + IheXml.BpkOid + "&ISO"),
                        new XElement(IheXml.Ts + "StatusObnotro", person.OptOut.Obnotro ? "false" : "true"),
                        new XElement(IheXml.Ts + "StatusEbefund", person.OptOut.EBefund ? "false" : "true"),
                        new XElement(IheXml.Ts + "StatusEmed", person.OptOut.EMed ? "false" : "true")))));
    }

    private SampleData.Person Person(string patientId)
        => data.FindPerson(patientId) ?? throw new SoapFault($"Patient '{IheXml.ParseCx(patientId).Id}' nicht gefunden");

    private static string FirstNonEmpty(params string[] values) => values.FirstOrDefault(v => !string.IsNullOrEmpty(v)) ?? "";
}
