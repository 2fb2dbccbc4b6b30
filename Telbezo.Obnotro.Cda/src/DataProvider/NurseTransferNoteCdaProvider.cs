/*
 * Builds a nurse transfer note from an HL7 CDA XML document that is already loaded, using XPath
 * queries against the HL7 v3 namespace. Get calls separate readers for document metadata,
 * organization, patient, author, recipient and section texts, and passes their results into one
 * NurseTransferNote. The readers do not depend on one another; they share only the XmlDocument and
 * the namespace manager built in the constructor. Missing or unparseable nodes become empty
 * strings, DateTime.MinValue, null or default records instead of exceptions. Section bodies are
 * turned from CDA narrative markup into plain text with line breaks.
 */
using System.Collections.Generic;
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml;
using Telbezo.Obnotro.Cda.Model;

namespace Telbezo.Obnotro.Cda.DataProvider;

public class NurseTransferNoteCdaProvider : INurseTransferNoteDataProvider

{
    /// <summary>
    /// Maps the "cda" prefix used in every XPath below. XPath 1.0 cannot match elements in a
    /// default namespace without a prefix, so the queries need this mapping.
    /// </summary>
    private readonly XmlNamespaceManager _ns;

    /// <summary>
    /// The source document that every reader queries. It is never modified here.
    /// </summary>
    private readonly XmlDocument _cda;

    public NurseTransferNoteCdaProvider(XmlDocument cda)
    {
        this._cda = cda;

        this._ns = new XmlNamespaceManager(cda.NameTable);
        // The prefix must be registered before any Read method runs; otherwise each query that
        // uses "cda:" throws.
        this._ns.AddNamespace("cda", "urn:hl7-org:v3");
    }

    /// <summary>
    /// Runs synchronously and wraps the result in a completed task. All data comes from the CDA
    /// document passed to the constructor.
    /// </summary>
    public Task<NurseTransferNote> Get(int seniorId, int pflegerId)
    {
        // Each reader queries the document on its own, so the order of these calls does not change
        // the result.
        var document = this.ReadDocument();

        var organization = this.ReadOrganization();

        var patient = this.ReadPatient();

        var author = this.ReadAuthor();

        var recipient = this.ReadRecipient();

        var section = this.ReadSection();

        return Task.FromResult(new NurseTransferNote(document, organization, patient, author, recipient, section));
    }

    private Document ReadDocument()
    {
        // When the id or its extension attribute is missing, the id becomes empty, and
        // ReadDocument still returns a Document with empty id and version parts.
        var documentId = this._cda.SelectSingleNode("/cda:ClinicalDocument/cda:id/@extension", this._ns)?.InnerText ?? string.Empty;

        var transferTime = this._cda.SelectSingleNode("/cda:ClinicalDocument/cda:effectiveTime/@value", this._ns)?.Value;

        DateTime dateDocument;

        // A value shorter than 14 characters, or a missing one, passes null and TryParseExact
        // fails. A failed parse leaves dateDocument at DateTime.MinValue, and the result is not
        // checked.
        DateTime.TryParseExact(transferTime is { Length: >= 14 } ? transferTime[..14] : null, "yyyyMMddHHmmss", DateTimeFormatInfo.CurrentInfo, DateTimeStyles.AssumeLocal, out dateDocument);

        // Without a '.' in the id extension the version is empty. Only the first two dot-separated
        // parts are kept, so "A.B.C" becomes "A" and "B".
        return new Document(documentId.Split('.')[0], documentId.Split('.').ElementAtOrDefault(1) ?? string.Empty, dateDocument);
    }

    private Organization ReadOrganization()
    {
        var organization = new Organization();

        var organizationPath = "/cda:ClinicalDocument/cda:legalAuthenticator/cda:assignedEntity/cda:representedOrganization";

        // Each field falls back to an empty string on its own, so a document with only a name
        // still yields a partly filled Organization.
        organization.Oid = this._cda.SelectSingleNode($"{organizationPath}/cda:id/@root", this._ns)?.InnerText ?? string.Empty;
        organization.Name = this._cda.SelectSingleNode($"{organizationPath}/cda:name", this._ns)?.InnerText ?? string.Empty;
        organization.Address = Address.ToAddress(this._cda.SelectSingleNode($"{organizationPath}/cda:addr", this._ns));
        organization.Telecom = Telecom.ToTelecom(this._cda.SelectNodes($"{organizationPath}/cda:telecom", this._ns));

        // The leading "//" searches the whole document, so the first responsibleParty in document
        // order is used wherever it appears.
        var responsiblePartyPath = "//cda:responsibleParty/cda:assignedEntity";

        organization.ResponsiblePartyName = this._cda.SelectSingleNode($"{responsiblePartyPath}/cda:assignedPerson/cda:name", this._ns)?.InnerText.Trim() ?? string.Empty;
        organization.ResponsiblePartyTelecom = Telecom.ToTelecom(this._cda.SelectNodes($"{responsiblePartyPath}/cda:telecom", this._ns));

        // The logo is located by the templateId of an observationMedia element, and the element
        // that contains that templateId is used. If no such element exists, LogoBase64 keeps
        // whatever default Organization gives it.
        var logoNode = this._cda.SelectSingleNode("//cda:observationMedia/cda:templateId[@root='1.2.40.0.34.11.1.3.2']", this._ns)?.ParentNode;

        if (logoNode is not null)
        {
            // Takes the text of the first child element named "value" and trims it, so whitespace
            // around the embedded base64 text is removed.
            organization.LogoBase64 = logoNode["value"]?.InnerText.Trim() ?? string.Empty;
        }

        return organization;
    }

    private Patient ReadPatient()
    {
        // The patient id is the extension of the patientRole id whose root equals the organization
        // OID read from the legalAuthenticator, so both ids must use the same OID.
        var organizationOid = this._cda.SelectSingleNode("/cda:ClinicalDocument/cda:legalAuthenticator/cda:assignedEntity/cda:representedOrganization/cda:id/@root", this._ns)?.InnerText ?? string.Empty;

        // If that extension is missing or is not a GUID, an empty Patient is returned at once, and
        // every other patient field, including guardian and contacts, is skipped.
        if (!Guid.TryParse(this._cda.SelectSingleNode($"//cda:patientRole/cda:id[@root='{organizationOid}']/@extension", this._ns)?.InnerText ?? string.Empty, out var patientId))
        {
            return new Patient();
        }

        var patientPath = "//cda:patientRole/cda:patient";

        var sex = this._cda.SelectSingleNode($"{patientPath}/cda:administrativeGenderCode/@displayName", this._ns)?.Value ?? string.Empty;

        var sexString = string.Empty;

        // StartsWith with a char is case-sensitive, so "Male" gives "m" and "Female" gives "w",
        // but lowercase or other display names leave the gender empty.
        if (sex.StartsWith('M'))
        {
            sexString = "m";
        }

        if (sex.StartsWith('F'))
        {
            sexString = "w";
        }

        var dateAdmission = DateTime.MinValue;

        var admissionDate = this._cda.SelectSingleNode("//cda:encompassingEncounter/cda:effectiveTime/cda:low/@value", this._ns)?.Value;

        // Values of at least 14 characters are parsed, with or without a timezone suffix; shorter
        // ones leave the admission date at MinValue.
        if (admissionDate?.Length >= 14)
        {
            dateAdmission = DateTime.TryParseExact(admissionDate[..14], "yyyyMMddHHmmss", DateTimeFormatInfo.CurrentInfo, DateTimeStyles.AssumeLocal, out var date) ? date : DateTime.MinValue;
        }

        DateTime? dateTransfer = null;

        // Same rule as the admission date: only values of at least 14 characters are parsed, and a
        // failed parse leaves the transfer date null rather than MinValue.
        if (this._cda.SelectSingleNode("//cda:encompassingEncounter/cda:effectiveTime/cda:high/@value", this._ns)?.Value is { Length: >= 14 } transferDate)
        {
            dateTransfer = DateTime.TryParseExact(transferDate[..14], "yyyyMMddHHmmss", DateTimeFormatInfo.CurrentInfo, DateTimeStyles.AssumeLocal, out var date) ? date : null;
        }

        // Stays an empty Participant when no guardian element exists. Otherwise a copy is made
        // with the guardian's first address, name and all telecom entries found at any depth below
        // it.
        var guardian = new Participant();

        var guardianNode = this._cda.SelectSingleNode($"{patientPath}/cda:guardian", this._ns);

        if (guardianNode is not null)
        {
            guardian = guardian with
            {
                Address = Address.ToAddress(guardianNode.SelectSingleNode(".//cda:addr", this._ns), guardianNode.SelectSingleNode(".//cda:name", this._ns)),
                Telecom = Telecom.ToTelecom(guardianNode.SelectNodes(".//cda:telecom", this._ns))
            };
        }

        var emergencyContact = new Participant();

        // Participants are told apart only by their templateId root, and the participant element
        // that contains that templateId is used. The physician below follows the same pattern with
        // a different root.
        var emergencyNode = this._cda.SelectSingleNode("//cda:participant/cda:templateId[@root='1.2.40.0.34.11.1.1.3']", this._ns)?.ParentNode;

        if (emergencyNode is not null)
        {
            emergencyContact = emergencyContact with
            {
                Address = Address.ToAddress(emergencyNode.SelectSingleNode(".//cda:addr", this._ns), emergencyNode.SelectSingleNode(".//cda:name", this._ns)),
                Telecom = Telecom.ToTelecom(emergencyNode.SelectNodes(".//cda:telecom", this._ns))
            };
        }

        var physician = new Participant();

        var physicianNode = this._cda.SelectSingleNode("//cda:participant/cda:templateId[@root='1.2.40.0.34.11.1.1.4']", this._ns)?.ParentNode;

        if (physicianNode is not null)
        {
            physician = physician with
            {
                Address = Address.ToAddress(physicianNode.SelectSingleNode(".//cda:addr", this._ns), physicianNode.SelectSingleNode(".//cda:name", this._ns)),
                Telecom = Telecom.ToTelecom(physicianNode.SelectNodes(".//cda:telecom", this._ns))
            };
        }

        // BirthTime is parsed with the exact format "yyyyMMdd", so a birth time with hours or a
        // timezone fails and becomes DateTime.MinValue. AdmissionTo stays null when the encounter
        // has no end time.
        return new Patient(patientId,

            GivenName: this._cda.SelectSingleNode($"{patientPath}/cda:name/cda:given", this._ns)?.InnerText ?? string.Empty,
            FamilyName: this._cda.SelectSingleNode($"{patientPath}/cda:name/cda:family", this._ns)?.InnerText ?? string.Empty,
            Svnr: this._cda.SelectSingleNode("//cda:patientRole/cda:id[@root='1.2.40.0.10.1.4.3.1']/@extension", this._ns)?.InnerText ?? string.Empty,
            Prefix: this._cda.SelectSingleNode($"{patientPath}/cda:name/cda:prefix", this._ns)?.InnerText ?? string.Empty,
            BirthName: this._cda.SelectSingleNode($"{patientPath}/cda:name/cda:family[@qualifier='BR']", this._ns)?.InnerText ?? string.Empty,
            BirthCity: this._cda.SelectSingleNode($"{patientPath}/cda:birthplace/cda:place/cda:addr", this._ns)?.InnerText ?? string.Empty,
            BirthTime: DateTime.TryParseExact(this._cda.SelectSingleNode($"{patientPath}/cda:birthTime/@value", this._ns)?.Value, "yyyyMMdd", DateTimeFormatInfo.CurrentInfo, DateTimeStyles.AssumeLocal, out var dateOfBirth) ? dateOfBirth : DateTime.MinValue,
            Gender: sexString,
            AdmissionFrom: dateAdmission,
            AdmissionTo: dateTransfer,
            HomeAddress: Address.ToAddress(this._cda.SelectSingleNode("//cda:patientRole/cda:addr", this._ns)),
            Telecom: Telecom.ToTelecom(this._cda.SelectNodes("//cda:patientRole/cda:telecom", this._ns)),
            ParticipantGuardian: guardian,
            ParticipantVertrauensperson: emergencyContact,
            ParticipantHausarzt: physician);
    }

    private Author? ReadAuthor()
    {
        var authorPath = "//cda:author/cda:assignedAuthor";

        // Reads the same organization OID as ReadPatient, because the author id root is that OID
        // with ".3" appended.
        var organizationOid = this._cda.SelectSingleNode("/cda:ClinicalDocument/cda:legalAuthenticator/cda:assignedEntity/cda:representedOrganization/cda:id/@root", this._ns)?.InnerText ?? string.Empty;

        if (organizationOid is null)
        {
            return new Author();
        }

        // For example, with organization OID "X" the author id is taken from the id element whose
        // root is "X.3". A missing or non-GUID extension yields a default Author.
        if (!Guid.TryParse(this._cda.SelectSingleNode($"{authorPath}/cda:id[@root='{organizationOid}.3']/@extension", this._ns)?.InnerText ?? string.Empty, out var guid))
        {
            return new Author();
        }

        // RoleCode is null unless the code from that code system parses as an integer.
        return new Author(guid,
            GivenName: this._cda.SelectSingleNode($"{authorPath}/cda:assignedPerson/cda:name/cda:given", this._ns)?.InnerText ?? string.Empty,
            FamilyName: this._cda.SelectSingleNode($"{authorPath}/cda:assignedPerson/cda:name/cda:family", this._ns)?.InnerText ?? string.Empty,
            RoleCode: int.TryParse(this._cda.SelectSingleNode($"{authorPath}/cda:code[@codeSystem='1.2.40.0.34.5.2']/@code", this._ns)?.Value, out var function) ? function : null,
            Telecom: Telecom.ToTelecom(this._cda.SelectNodes($"{authorPath}/cda:telecom", this._ns)));
    }

    private Recipient? ReadRecipient()
    {
        var recipientPath = "//cda:informationRecipient/cda:intendedRecipient";

        string recipientInformation = string.Empty;

        // The recipient's letter text comes from a separate document section, found by templateId,
        // not from the informationRecipient element. Only the first content element of its text is
        // read.
        var informationNode = this._cda.SelectSingleNode("//cda:component/cda:section/cda:templateId[@root='1.2.40.0.34.11.1.2.1']", this._ns)?.ParentNode;

        if (informationNode is not null)
        {
            recipientInformation = informationNode.SelectSingleNode("./cda:text/cda:content", this._ns)?.InnerText ?? string.Empty;

            recipientInformation = recipientInformation.Trim();
        }

        // The constructor arguments are, in order, the name, the organisation name and the trimmed
        // letter text. Each one falls back to an empty string.
        var recipient = new Recipient(this._cda.SelectSingleNode($"{recipientPath}/cda:informationRecipient/cda:name", this._ns)?.InnerText ?? string.Empty,
                                      this._cda.SelectSingleNode($"{recipientPath}/cda:receivedOrganization/cda:name", this._ns)?.InnerText ?? string.Empty,
                                      recipientInformation);

        // The recipient is returned if any one of the three values is present. When all of them
        // are empty the note gets no recipient at all (null).
        if (recipient.Name.Length > 0 || recipient.OrganisationName.Length > 0 || recipient.Brieftext.Length > 0)
        {
            return recipient;
        }

        return null;
    }

    private Section ReadSection()
    {
        const string sectionMobilitaet = "1.2.40.0.34.11.3.2.3";

        const string sectionKoerperpflegeKleiden = "1.2.40.0.34.11.3.2.4";

        const string sectionErnaehrung = "1.2.40.0.34.11.3.2.5";

        const string sectionAusscheidung = "1.2.40.0.34.11.3.2.6";

        const string sectionHautzustand = "1.2.40.0.34.11.3.2.7";

        const string sectionAtmung = "1.2.40.0.34.11.3.2.8";

        const string sectionSchlafen = "1.2.40.0.34.11.3.2.9";

        const string sectionSchmerz = "1.2.40.0.34.11.3.2.10";

        const string sectionOrientierungBewusstseinslage = "1.2.40.0.34.11.3.2.11";

        const string sectionSozialeUmstaendeUndVerhalten = "1.2.40.0.34.11.3.2.12";

        const string sectionKommunikation = "1.2.40.0.34.11.3.2.13";

        const string sectionRollenwahrnehmungSinnfindung = "1.2.40.0.34.11.3.2.14";

        const string sectionVitalparameter = "1.2.40.0.34.11.1.2.6";

        const string sectionPflegerelevInfoMedBeh = "1.2.40.0.34.11.3.2.18";

        const string sectionMedikamentenverabreichung = "1.2.40.0.34.11.3.2.15";

        const string sectionAnmerkungen = "1.2.40.0.34.11.1.2.5";

        // Arguments are positional and must keep the order of the Section record's parameters.
        // Swapping two constants would silently put one section's text into another field.
        return new Section(

            GetSectionText(sectionMobilitaet),
            GetSectionText(sectionKoerperpflegeKleiden),
            GetSectionText(sectionErnaehrung),
            GetSectionText(sectionAusscheidung),
            GetSectionText(sectionHautzustand),
            GetSectionText(sectionAtmung),
            GetSectionText(sectionSchlafen),
            GetSectionText(sectionSchmerz),
            GetSectionText(sectionOrientierungBewusstseinslage),
            GetSectionText(sectionSozialeUmstaendeUndVerhalten),
            GetSectionText(sectionKommunikation),
            GetSectionText(sectionRollenwahrnehmungSinnfindung),
            GetSectionText(sectionVitalparameter),
            GetSectionText(sectionPflegerelevInfoMedBeh),
            GetSectionText(sectionMedikamentenverabreichung),
            GetSectionText(sectionAnmerkungen),
            [.. ReadPflegediagnosen()],
            ExtractRisiken(GetSectionText("1.2.40.0.34.11.1.2.8"))
            );
    }

    /// <summary>
    /// Returns the narrative of the first section whose templateId root equals rootOid, or an empty
    /// string when there is none.
    /// </summary>
    private string GetSectionText(string rootOid)
    {
        // The section is the parent of the matching templateId. A section that lists several
        // templateIds can be found through any of them.
        var parentNode = this._cda.SelectSingleNode($"//cda:component/cda:section/cda:templateId[@root='{rootOid}']", this._ns)?.ParentNode;

        if (parentNode != null)
        {
            // InnerXml keeps child markup and escapes special characters as entities. This is why
            // the steps below strip tags with regular expressions and then decode the entities.
            string sectionText = parentNode.SelectSingleNode("./cda:text", this._ns)?.InnerXml ?? string.Empty;

            // Entferne führende und nachfolgende Zeilenumbrüche und Tabulatoren
            sectionText = sectionText.Trim('\r', '\n', '\t');

            // Only br and content tags are rewritten; other markup such as paragraph or table tags
            // stays in the text. For example, "<content>a &amp; b</content><br/>c" becomes "a &
            // b", a line break, then "c".
            if (!string.IsNullOrEmpty(sectionText))
            {
                // 1. <br/> → Zeilenumbruch
                sectionText = Regex.Replace(
                    sectionText,
                    @"<\s*br\b[^>]*\/?\s*>",
                    Environment.NewLine,
                    RegexOptions.IgnoreCase);

                // 2. Alle öffnenden <content>-Tags (mit optionalen Attributen) entfernen
                sectionText = Regex.Replace(
                    sectionText,
                    @"<\s*(?:\w+:)?content\b[^>]*>",
                    "",
                    RegexOptions.IgnoreCase);

                // 3. Alle schließenden </content>-Tags entfernen
                sectionText = Regex.Replace(
                    sectionText,
                    @"<\s*/\s*(?:\w+:)?content\s*>",
                    "",
                    RegexOptions.IgnoreCase);

                // 4. Übrig bleibende, entescapte HTML-Entities in echte Zeichen umwandeln
                sectionText = WebUtility.HtmlDecode(sectionText);

                return sectionText;
            }
            return sectionText;

        }
        return string.Empty;
    }

    /// <summary>
    /// Expects the text of the risk section. For example, "Risiken: A\nB Risikodiagnosen: C" yields
    /// "A\nB".
    /// </summary>
    private string ExtractRisiken(string text)
    {
        // Define the regex to capture the risk text after the "Risiken:" prefix, up to "Risikodiagnosen:" or the end of the string.
        string pattern = @"Risiken:(.*?)(Risikodiagnosen:|$)";

        // The lazy group stops at the first "Risikodiagnosen:", or at the end of the text if that
        // marker is absent. Both markers are case-sensitive, and text without "Risiken:" yields an
        // empty string.
        Match match = Regex.Match(text, pattern,
            RegexOptions.Singleline  // Allows '.' to match across multiple lines if needed.
        );

        if (match.Success)
        {
            // Return the trimmed value of the captured content.
            return match.Groups[1].Value.Trim();
        }

        // Return an empty string if extraction fails.
        return string.Empty;
    }

    /// <summary>
    /// Returns an empty list, never null, when the diagnosis section is missing, so ReadSection can
    /// always spread the result.
    /// </summary>
    private List<Pflegediagnose> ReadPflegediagnosen()
    {
        var diagnosen = new List<Pflegediagnose>();
        var parentNode = this._cda.SelectSingleNode("//cda:component/cda:section/cda:templateId[@root='1.2.40.0.34.11.3.2.2']", this._ns)?.ParentNode;

        if (parentNode == null)
        {
            return diagnosen;
        }

        // The ".//" query collects observations at any depth inside the section, including nested
        // ones. Each observation found becomes one entry, in document order.
        var observationNodes = parentNode.SelectNodes(".//cda:observation", this._ns);

        if (observationNodes != null)
        {
            foreach (XmlNode observationNode in observationNodes)
            {
                // An id extension that is missing or not an integer becomes 0, so several
                // diagnoses may share the id 0.
                int id = int.TryParse(observationNode.SelectSingleNode("cda:id/@extension", this._ns)?.Value, out var idValue) ? idValue : 0;
                string code = observationNode.SelectSingleNode("cda:value/@code", this._ns)?.Value ?? string.Empty;
                string codeSystem = observationNode.SelectSingleNode("cda:value/@codeSystemName", this._ns)?.Value ?? string.Empty;
                string displayName = observationNode.SelectSingleNode("cda:value/@displayName", this._ns)?.Value ?? string.Empty;
                // The start date must be exactly "yyyyMMdd". A longer timestamp or a missing value
                // fails the parse and leaves effectiveTime at DateTime.MinValue, because the
                // result of TryParseExact is not checked.
                DateTime.TryParseExact(observationNode.SelectSingleNode("cda:effectiveTime/cda:low/@value", this._ns)?.Value, "yyyyMMdd", DateTimeFormatInfo.CurrentInfo, DateTimeStyles.AssumeLocal, out DateTime effectiveTime);

                diagnosen.Add(new Pflegediagnose(id, code, codeSystem, displayName, effectiveTime));
            }
        }

        return diagnosen;
    }
}
