/*
 * Writes HL7 v2.5 messages as pipe-delimited text and parses the text with NHapi's PipeParser into
 * typed message objects. Callers fill in sender, receiver, user, patient and the two timestamps
 * through the chainable setters, then call one Create method. Each Create method appends segment
 * strings line by line and parses the result. ADT messages carry MSH, EVN, PID and PV1, and the
 * PIX and PDQ queries carry MSH, QPD and RCP.
 */
using NHapi.Base.Model;
using NHapi.Base.Parser;
using NHapi.Model.V25.Message;
using System.Globalization;
using System.Text;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Hl7
{
    public class MessageBuilder
    {
        private const string FacilityRequired = "Required: Facility";
        private const string ApplicationRequired = "Required: Application";
        private const string ReceivingFacilityRequired = "Required: ReceivingFacility";
        private const string ReceivingApplicationRequired = "Required: ReceivingApplication";
        private const string UserRequired = "Required: User";
        private const string PatientRequired = "Required: Patient";

        private Realm? _sourceApplication = null;
        private Realm? _sourceFacility = null;
        private Realm? _receivingApplication = null;
        private Realm? _receivingFacility = null;
        private UserInfo? _user = null;
        private PatientInfo? _patient = null;

        /// <summary>
        /// _date fills the last PV1 field, and _now stamps MSH-7 and EVN-2. Both default to the
        /// local time at which the builder was created.
        /// </summary>
        private DateTime _date = DateTime.Now;
        private DateTime _now = DateTime.Now;

        public MessageBuilder SetApplication(Realm sourceApplication)
        {
            _sourceApplication = sourceApplication;
            return this;
        }


        public MessageBuilder SetFacility(Realm sourceFacility)
        {
            _sourceFacility = sourceFacility;
            return this;
        }

        public MessageBuilder SetReceivingApplication(Realm receivingApplication)
        {
            _receivingApplication = receivingApplication;
            return this;
        }

        public MessageBuilder SetReceivingFacility(Realm receivingFacility)
        {
            _receivingFacility = receivingFacility;
            return this;
        }

        public MessageBuilder SetUser(UserInfo user)
        {
            _user = user;
            return this;
        }

        public MessageBuilder SetPatient(PatientInfo patient)
        {
            _patient = patient;
            return this;
        }

        public MessageBuilder SetDate(DateTime date)
        {
            _date = date;
            return this;
        }
        public MessageBuilder SetNow(DateTime now)
        {
            _now = now;
            return this;
        }

        public ADT_A01 CreateADT_A01() => (ADT_A01)CreateA0X("A01");
        public ADT_A02 CreateADT_A02(Realm gda) => (ADT_A02)CreateA02(gda);
        public ADT_A03 CreateADT_A03() => (ADT_A03)CreateA0X("A03");
        public ADT_A09 CreateADT_A09() => (ADT_A09)CreateA0X("A11");
        /// <summary>
        /// PIX query (trigger Q23) by social security number. Like the PDQ query below, it uses the
        /// QBP_Q21 structure and needs the patient to be set.
        /// </summary>
        public QBP_Q21 CreateQueryPatientId()
        {
            var sb = new StringBuilder();
            sb.AppendLine(GetMSH("QBP", "Q23", "QBP_Q21"));
            sb.AppendLine(GetQPD_Q23(_patient.SocialSecurityNumber));
            sb.AppendLine(GetRCP());
            return (QBP_Q21)new PipeParser().Parse(sb.ToString());
        }
        public IMessage CreateQueryPatient()
        {
            var sb = new StringBuilder();
            sb.AppendLine(GetMSH("QBP", "Q22", "QBP_Q21"));
            sb.AppendLine(GetQPD_Q22(_patient.SocialSecurityNumber));
            sb.AppendLine(GetRCP());
            return new PipeParser().Parse(sb.ToString());
        }



        private IMessage CreateA0X(string triggerEvent)
        {
            var sb = new StringBuilder();
            var messageType = "ADT";
            // The MSH-9 structure is the trigger itself except for A11, which maps to A09. For
            // example, "A03" gives ADT^A03^ADT_A03 and "A11" gives ADT^A11^ADT_A09.
            sb.AppendLine(GetMSH(messageType, triggerEvent, messageType + "_" + (triggerEvent == "A11" ? "A09" : triggerEvent)));
            sb.AppendLine(GetEVN());
            sb.AppendLine(GetPID());
            sb.AppendLine(GetPV1(triggerEvent));
            return new PipeParser().Parse(sb.ToString());
        }
        private IMessage CreateA02(Realm gda)
        {
            var sb = new StringBuilder();
            sb.AppendLine(GetMSH("ADT", "A02", "ADT_A02"));
            sb.AppendLine(GetEVN());
            sb.AppendLine(GetPID());
            sb.AppendLine(GetPV1_DelegateVisit(gda));
            return new PipeParser().Parse(sb.ToString());
        }
        /// <summary>
        /// Appends the local UTC offset as hhmm with its sign; e.g. UTC+2 gives
        /// "20240101120000+0200" and UTC-5 "20240101120000-0500".
        /// </summary>
        private string FormatDate(DateTime date)
        {
            var offset = TimeZoneInfo.Local.GetUtcOffset(date);
            return $"{date.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)}{(offset < TimeSpan.Zero ? "-" : "+")}{offset.ToString("hhmm")}";
        }

        /// <summary>
        /// Builds an HD value as name^oid^ISO. Callers nest it inside a component by replacing ^
        /// with &amp;, so name "Lab" and oid "1.2.3" become "Lab&amp;1.2.3&amp;ISO".
        /// </summary>
        internal static string GetRealmId(Realm realm) => $"{realm.Name}^{realm.Oid}^ISO";
        internal static string GetXCN(Realm realm) => $"{realm.Oid}^ISO";

        /// <summary>
        /// Each call yields a fresh GUID, so every built message gets its own MSH-10 control id.
        /// </summary>
        private string GetMessageControlId() => $"{Guid.NewGuid()}";

        /// <summary>
        /// Fields in order: the four sender and receiver HDs in MSH-3 to MSH-6, the time from _now
        /// in MSH-7, the type in MSH-9, the control id, processing id P, version 2.5, accept-ack AL
        /// in MSH-15 and the character set in MSH-18.
        /// </summary>
        private string GetMSH(string messageType, string triggerEvent, string messageStructure) => $"MSH|^~\\&|{GetRealmId(_sourceApplication)}|{GetRealmId(_sourceFacility)}|{GetRealmId(_receivingApplication)}|{GetRealmId(_receivingFacility)}|{FormatDate(_now)}||{messageType}^{triggerEvent}^{messageStructure}|{GetMessageControlId()}|P|2.5|||AL|||UNICODE UTF-8";

        /// <summary>
        /// Replaces HL7 delimiters and line breaks with escape sequences so that text values cannot
        /// split fields; for example, "A|B^C" becomes "A\F\B\S\C". Null or empty input gives an
        /// empty string.
        /// </summary>
        private static string EscapeValue(object? value)
        {
            var text = value?.ToString();
            if (string.IsNullOrEmpty(text)) return string.Empty;
            var sb = new StringBuilder(text.Length);
            foreach (var c in text)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\E\\"); break;
                    case '|': sb.Append("\\F\\"); break;
                    case '^': sb.Append("\\S\\"); break;
                    case '&': sb.Append("\\T\\"); break;
                    case '~': sb.Append("\\R\\"); break;
                    case '\r': sb.Append("\\X0D\\"); break;
                    case '\n': sb.Append("\\X0A\\"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// EVN-5 holds the operator: user id, family name and given name, with the sending
        /// application as assigning authority in the ninth component. The user must be set.
        /// </summary>
        private string GetEVN() => $"EVN||{FormatDate(_now)}|||{EscapeValue(_user.Id)}^{EscapeValue(_user.FamilyName)}^{EscapeValue(_user.GivenName)}^^^^^^{GetRealmId(_sourceApplication).Replace("^", "&")}";

        /// <summary>
        /// PID-3 holds the identifier repetitions, PID-5 the legal name (type L), PID-7 the birth
        /// date or nothing, and PID-8 the gender text. PID-18 repeats the patient id under the
        /// sending facility. The patient must be set.
        /// </summary>
        private string GetPID() => $"PID|||{string.Join("~", GetPID3())}||{EscapeValue(_patient.FamilyName)}^{EscapeValue(_patient.GivenName)}^^^^^L||{(_patient.BirthdateAsDateTime.HasValue ? _patient.BirthdateAsDateTime.Value.ToString("yyyyMMdd") : string.Empty)}|{EscapeValue(_patient.GenderText)}||||||||||{EscapeValue(_patient.Id)}^^^{GetRealmId(_sourceFacility).Replace("^", "&")}";
        /// <summary>
        /// Yields zero, one or two identifiers: the local id, typed PI, under the sending facility,
        /// and the social security number, typed SS. If both are empty, PID-3 stays empty.
        /// </summary>
        private IEnumerable<string> GetPID3()
        {
            if (!string.IsNullOrEmpty(_patient.Id))
            {
                yield return $"{EscapeValue(_patient.Id)}^^^{_sourceFacility.Name}&{_sourceFacility.Oid}&ISO^PI";
            }
            if (!string.IsNullOrEmpty(_patient.SocialSecurityNumber))
            {
                yield return GetCXSSN(_patient.SocialSecurityNumber);
            }
        }
        /// <summary>
        /// An unknown trigger adds an empty line in place of a PV1 segment.
        /// </summary>
        private string GetPV1(string triggerEvent)
        {
            switch (triggerEvent)
            {
                case "A01":
                    return GetPV1_StartVisit();
                case "A03":
                    return GetPV1_EndVisit();
                case "A11":
                    return GetPV1_CancelVisit();
                default:
                    break;
            }
            return string.Empty;
        }

        private string GetPV1_StartVisit() => $"PV1||I|^^^{GetRealmId(_sourceFacility).Replace("^", "&")}|||||||||||||||||||||||||||||||||||||||||{FormatDate(_date)}";
        private string GetPV1_EndVisit() => $"PV1||I|||||||||||||||||||||||||||||||||||||||||||{FormatDate(_date)}";
        private string GetPV1_CancelVisit() => $"PV1||N|||||||||||||||||||||||||||||||||||||||||||{FormatDate(_date)}";
        private string GetPV1_DelegateVisit(Realm gda) => $"PV1||I|^^^{GetRealmId(gda).Replace("^", "&")}|||||||||||||||||||||||||||||||||||||||||{FormatDate(_date)}";

        /// <summary>
        /// The social security number as a CX with a fixed assigning authority and identifier type
        /// SS.
        /// </summary>
        private string GetCXSSN(string svnr) => $"{EscapeValue(svnr)}^^^svnr-eHealth&1.2.40.0.10.1.4.3.1&ISO^SS";
        /// <summary>
        /// The query tag is QRY followed by the current time, so it changes with each call.
        /// </summary>
        private string GetQPD_Q23(string svnr) => $"QPD|IHE PIX Query|QRY{DateTime.Now.ToString("ddMMyyyyHMmmfff")}|{GetCXSSN(svnr)}";
        /// <summary>
        /// The PDQ parameters match PID-3.1 against the number and PID-3.4.2 against the same fixed
        /// authority OID that GetCXSSN uses.
        /// </summary>
        private string GetQPD_Q22(string svnr) => $"QPD|IHE PDQ Query|QRY{DateTime.Now.ToString("ddMMyyyyHMmmfff")}|@PID.3.1^{EscapeValue(svnr)}~@PID.3.4.2^1.2.40.0.10.1.4.3.1";
        /// <summary>
        /// Asks for an immediate response (I) limited to 10 records (RD).
        /// </summary>
        private string GetRCP() => "RCP|I|10^RD";
    }
}
