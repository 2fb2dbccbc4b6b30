/*
 * Extension methods that parse HL7 v2 pipe-delimited text with NHapi and read key facts back out
 * of the parsed message. ParseEx normalises line breaks before handing the text to PipeParser. The
 * resulting IMessage can then go to AnalyseACK, which decides whether an acknowledgement accepts
 * or rejects and gathers any reason text, or to AnalysePID, which pulls patient identifiers, names
 * and birth date. Both analysers switch on the concrete NHapi model type of each HL7 version,
 * because each version's generated classes name the same fields differently. Types they do not
 * list fall through to a failure result. The methods share no state and can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using NHapi.Base.Model;
using NHapi.Base.Parser;

namespace Telbezo.Obnotro.Hl7
{
    /// <summary>
    /// HL7 extension methods.
    /// </summary>
    public static class MessageExtensions
    {
        /// <summary>
        /// Parses the specified string to a message object.
        /// </summary>
        /// <param name="parser">The parser.</param>
        /// <param name="message">The string that is to be parsed.</param>
        /// <returns>The parsed message object.</returns>
        public static IMessage ParseEx(this PipeParser parser, string message)
        {
            // Null or empty input skips the rewrite, because Regex.Replace throws on a null
            // string, and goes to Parse unchanged.
            if (!string.IsNullOrEmpty(message))
            {
                // The pattern matches "\n", "\r\n" or a lone "\r", and each becomes one
                // Environment.NewLine. For "\r\n", the "\n" branch fails at the "\r", so "\r\n?"
                // takes both characters as a single break. For example,
                // "MSH|...\rPID|...\nPV1|..." ends up with the same separator between all three
                // segments.
                message = Regex.Replace(message, "\\n|\\r\\n?", Environment.NewLine);
            }

            // Parse runs on the normalised text, so mixed line endings in one message are parsed
            // alike.
            return parser.Parse(message);
        }

        /// <summary>
        /// Analyses an HL7 acknowledge message to tell if the acknowledgement is positive or negative.
        /// </summary>
        /// <param name="msg">An object that represents an HL7 acknowledge message is to be analysed.</param>
        /// <returns>It returns true if the acknowledgement is positive; otherwise, false and an other tuple value.</returns>
        public static (bool? success, string message) AnalyseACK(this IMessage msg)
        {
            // These acknowledgement codes count as positive: AA and CA. Any other code, such as AE
            // or AR, leads to the negative branch and its reason text. Each listed ACK type yields
            // success true with no messages when its code is in this set. Otherwise it yields
            // false with the MSA text plus error identifiers. In 2.3 to 2.4 these come from the
            // single ERR segment, in 2.5 from all ERR segments flattened, and in 2.5.1 from the
            // MSA error condition text.
            string[] positives = new[] { "AA", "CA" };

            (bool success, string[] messages) = msg switch
            {
                NHapi.Model.V23.Message.ACK ack => positives.Contains(ack.MSA.AcknowledgementCode.Value)
                    ? (true, Array.Empty<string>())
                    : (false, new string[] {
                        ack.MSA.TextMessage?.Value,
                        ack.ERR != null ? string.Join(",", ack.ERR.GetErrorCodeAndLocation().Select(x => x.CodeIdentifyingError.Identifier.Value)) : string.Empty
                    }),

                NHapi.Model.V231.Message.ACK ack => positives.Contains(ack.MSA.AcknowledgementCode.Value)
                    ? (true, Array.Empty<string>())
                    : (false, new string[] {
                        ack.MSA.TextMessage?.Value,
                        ack.ERR != null ? string.Join(",", ack.ERR.GetErrorCodeAndLocation().Select(x => x.CodeIdentifyingError.Identifier.Value)) : string.Empty
                    }),

                NHapi.Model.V24.Message.ACK ack => positives.Contains(ack.MSA.AcknowledgementCode.Value)
                    ? (true, Array.Empty<string>())
                    : (false, new string[] {
                        ack.MSA.TextMessage?.Value,
                        ack.ERR != null ? string.Join(",", ack.ERR.GetErrorCodeAndLocation().Select(x => x.CodeIdentifyingError.Identifier.Value)) : string.Empty
                    }),

                NHapi.Model.V25.Message.ACK ack => positives.Contains(ack.MSA.AcknowledgmentCode.Value)
                    ? (true, Array.Empty<string>())
                    : (false, new string[] {
                        ack.MSA.TextMessage?.Value,
                        ack.ERRs != null ? string.Join(",", ack.ERRs.SelectMany(x => x.GetErrorCodeAndLocation().Select(y => y.CodeIdentifyingError.Identifier.Value))) : string.Empty
                    }),

                NHapi.Model.V251.Message.ACK ack => positives.Contains(ack.MSA.AcknowledgmentCode.Value)
                    ? (true, Array.Empty<string>())
                    : (false, new string[] { ack.MSA.TextMessage?.Value, ack.MSA.ErrorCondition?.Text.Value }),

                _ => (false, new string[] {
                    "Failed to AnalyseACK: " + string.Join(",", msg.Names) + " " + msg.Version
                })
            };

            // Null and empty parts are dropped before joining with spaces. For example, text "Bad
            // field" with ERR codes 101 and 102 gives (false, "Bad field 101,102"). A positive ACK
            // gives (true, "").
            return (success, string.Join(" ", messages.Where(x => !string.IsNullOrEmpty(x))));
        }

        /// <summary>
        /// Analyses an HL7 message by its PID segment to return some of the primary information.
        /// </summary>
        /// <param name="msg">An object that represents an HL7 message is to be analysed.</param>
        /// <returns>
        /// It returns true if the message is complete; otherwise, false and an other tuple values. 
        /// The assigned authority information of patient, patient's name and date of birth if there is.
        /// </returns>
        public static (bool? success, (string number, string assignedAuthority)[] patientNumbers, (string familyName, string givenName)[] names, DateTime? birthday) AnalysePID(this IMessage msg)
        {
            // The PID segment is taken from the top level of the message, or else from inside a
            // QUERY_RESPONSE group. With neither present, pid is null, so every switch below falls
            // to its default arm.
            IStructure? pid = msg.Names.Contains("PID")
                ? msg.GetStructure("PID")
                : msg.Names.Contains("QUERY_RESPONSE") ? (((IGroup)msg.GetStructure("QUERY_RESPONSE")).GetStructure("PID")) : null;

            // Version 2.1 builds the date from its separate year, month and day parts. Later
            // versions read the timestamp component, whose path differs by version, and convert it
            // with GetAsDate.
            DateTime? birthday = pid switch
            {
                NHapi.Model.V21.Segment.PID segment => new DateTime(segment.DATEOFBIRTH.Year, segment.DATEOFBIRTH.Month, segment.DATEOFBIRTH.Day),
                NHapi.Model.V22.Segment.PID segment => segment.DateOfBirth.TimeOfAnEvent.GetAsDate(),
                NHapi.Model.V23.Segment.PID segment => segment.DateOfBirth.TimeOfAnEvent.GetAsDate(),
                NHapi.Model.V231.Segment.PID segment => segment.DateTimeOfBirth.TimeOfAnEvent.GetAsDate(),
                NHapi.Model.V24.Segment.PID segment => segment.DateTimeOfBirth.TimeOfAnEvent.GetAsDate(),
                NHapi.Model.V25.Segment.PID segment => segment.DateTimeOfBirth.Time.GetAsDate(),
                NHapi.Model.V251.Segment.PID segment => segment.DateTimeOfBirth.Time.GetAsDate(),
                NHapi.Model.V26.Segment.PID segment => segment.DateTimeOfBirth.GetAsDate(),
                NHapi.Model.V27.Segment.PID segment => segment.DateTimeOfBirth.GetAsDate(),
                NHapi.Model.V271.Segment.PID segment => segment.DateTimeOfBirth.GetAsDate(),
                NHapi.Model.V28.Segment.PID segment => segment.DateTimeOfBirth.GetAsDate(),
                NHapi.Model.V281.Segment.PID segment => segment.DateTimeOfBirth.GetAsDate(),
                _ => null
            };

            (IEnumerable<(string number, string uid)>? patientNumbers, IEnumerable<(string familyName, string givenName)>? names) = pid switch
            {
                NHapi.Model.V23.Segment.PID segment => (null, segment.GetPatientName().Select(x => (x.FamilyName.Value, x.GivenName.Value))),
                NHapi.Model.V231.Segment.PID segment => (segment.GetPatientIdentifierList().Select(x => (x.ID.Value, x.AssigningAuthority.UniversalID.Value)), segment.GetPatientName().Select(x => (x.FamilyLastName.FamilyName.Value, x.GivenName.Value))),
                NHapi.Model.V24.Segment.PID segment => (segment.GetPatientIdentifierList().Select(x => (x.ID.Value, x.AssigningAuthority.UniversalID.Value)), segment.GetPatientName().Select(x => (x.FamilyName.Surname.Value, x.GivenName.Value))),
                NHapi.Model.V25.Segment.PID segment => (segment.GetPatientIdentifierList().Select(x => (x.IDNumber.Value, x.AssigningAuthority.UniversalID.Value)), segment.GetPatientName().Select(x => (x.FamilyName.Surname.Value, x.GivenName.Value))),
                NHapi.Model.V251.Segment.PID segment => (segment.GetPatientIdentifierList().Select(x => (x.IDNumber.Value, x.AssigningAuthority.UniversalID.Value)), segment.GetPatientName().Select(x => (x.FamilyName.Surname.Value, x.GivenName.Value))),
                NHapi.Model.V26.Segment.PID segment => (segment.GetPatientIdentifierList().Select(x => (x.IDNumber.Value, x.AssigningAuthority.UniversalID.Value)), segment.GetPatientName().Select(x => (x.FamilyName.Surname.Value, x.GivenName.Value))),
                NHapi.Model.V27.Segment.PID segment => (segment.GetPatientIdentifierList().Select(x => (x.IDNumber.Value, x.AssigningAuthority.UniversalID.Value)), segment.GetPatientName().Select(x => (x.FamilyName.Surname.Value, x.GivenName.Value))),
                NHapi.Model.V271.Segment.PID segment => (segment.GetPatientIdentifierList().Select(x => (x.IDNumber.Value, x.AssigningAuthority.UniversalID.Value)), segment.GetPatientName().Select(x => (x.FamilyName.Surname.Value, x.GivenName.Value))),
                NHapi.Model.V28.Segment.PID segment => (segment.GetPatientIdentifierList().Select(x => (x.IDNumber.Value, x.AssigningAuthority.UniversalID.Value)), segment.GetPatientName().Select(x => (x.FamilyName.Surname.Value, x.GivenName.Value))),
                NHapi.Model.V281.Segment.PID segment => (segment.GetPatientIdentifierList().Select(x => (x.IDNumber.Value, x.AssigningAuthority.UniversalID.Value)), segment.GetPatientName().Select(x => (x.FamilyName.Surname.Value, x.GivenName.Value))),
                _ => (null, null)
            };

            // Both lists must be present for a true result, so only 2.3.1 and later can succeed.
            // Version 2.3 supplies names but no identifiers, and 2.1, 2.2 or a missing PID supply
            // neither. On failure the birthday is dropped as well, even if one was read. Distinct
            // removes repeated tuples, so an identifier ("123", "1.2.3") repeated twice appears
            // once. This is also where the lazy Select projections are first evaluated.
            return patientNumbers != null && names != null
                ? (true, patientNumbers.Distinct().ToArray(), names.Distinct().ToArray(), birthday)
                : (false, null, null, null);
        }
    }
}
