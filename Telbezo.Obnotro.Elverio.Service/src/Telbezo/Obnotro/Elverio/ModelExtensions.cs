/*
 * Extension methods copy local model objects field by field into ELVERIO DTOs (ToElverio) and copy
 * patient data back (ToLocal). The SessionInfo mapping nests further ToElverio calls for its
 * sending application and facility.
 */
using Telbezo.Obnotro.Elverio.Service;

namespace Telbezo.Obnotro.Elverio
{
    /// <summary>
    /// Conversion helpers between Telbezo.Obnotro.Model and the ELVERIO service DTOs.
    /// </summary>
    public static class ModelExtensions
    {
        /// <summary>
        /// userName is the family name, a space and the given name, trimmed. A missing given name
        /// gives "A " and then "A", and a null User gives "" after the trim. isConsumer picks the
        /// role string, and purposeOfUse is fixed.
        /// </summary>
        public static SessionInfo ToElverio(this Telbezo.Obnotro.Model.SessionInfo local, bool isConsumer = true)
        {
            return new SessionInfo
            {
                sendingApplication = local.SendingApplication.ToElverio(),
                sendingFacility = local.SendingFacility.ToElverio(),
                sessionID = local.SessionId,
                userName = (local.User?.FamilyName + " " + local.User?.GivenName).Trim(),
                userID = local.User?.Id,
                userRole = isConsumer ? "xdsconsumer" : "xdssource",
                securityInformation = new SecurityInformation()
                {
                    purposeOfUse = "PUBLICHEALTHEMEDEVACCINATION"
                }
            };
        }

        public static Realm ToElverio(this Telbezo.Obnotro.Model.Realm local)
        {
            return new Realm
            {
                name = local.Name,
                oid = local.Oid
            };
        }

        public static ID ToElverio(this Telbezo.Obnotro.Model.Id local)
        {
            return new ID
            {
                extension = local.Extension,
                oid = local.Oid
            };
        }

        /// <summary>
        /// The patient ID's oid comes from the realm argument, not from the patient, and the local
        /// Id becomes its extension.
        /// </summary>
        public static PatientInfo ToElverio(this Telbezo.Obnotro.Model.PatientInfo local, Telbezo.Obnotro.Model.Realm realm)
        {
            return new PatientInfo()
            {
                sourcePatientID = new ID()
                {
                    extension = local.Id,
                    oid = realm.Oid
                },
                familyName = local.FamilyName,
                givenName = local.GivenName,
                birthdate = local.BirthdateAsDateTime,
                gender = local.GenderText,
                socialSecurityNumber = local.SocialSecurityNumber
            };
        }

        /// <summary>
        /// Missing values are replaced rather than left null: the Id becomes "???" and the text
        /// fields become empty. The birthdate is copied as is. The source ID's oid is not kept, so
        /// converting back with ToElverio needs the realm supplied again.
        /// </summary>
        public static Telbezo.Obnotro.Model.PatientInfo ToLocal(this PatientInfo elverio)
        {
            return new Telbezo.Obnotro.Model.PatientInfo()
            {
                Id = elverio.sourcePatientID?.extension ?? "???",
                FamilyName = elverio.familyName ?? string.Empty,
                GivenName = elverio.givenName ?? string.Empty,
                BirthdateAsDateTime = elverio.birthdate,
                GenderText = elverio.gender ?? string.Empty,
                SocialSecurityNumber = elverio.socialSecurityNumber ?? string.Empty
            };
        }
    }
}
