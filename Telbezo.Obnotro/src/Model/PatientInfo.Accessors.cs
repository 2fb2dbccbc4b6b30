using Google.Protobuf.WellKnownTypes;

namespace Telbezo.Obnotro.Model
{
    public sealed partial class PatientInfo
    {
        /// <summary>
        /// Birthdate as a DateTime. Database values carry no kind; the calendar date is kept as UTC.
        /// </summary>
        public DateTime? BirthdateAsDateTime
        {
            get => Birthdate?.ToDateTime();
            set => Birthdate = value.HasValue ? Timestamp.FromDateTime(DateTime.SpecifyKind(value.Value, DateTimeKind.Utc)) : null;
        }

        /// <summary>
        /// Gender as its one-letter code (see GenderHelper).
        /// </summary>
        public string GenderText
        {
            get => Gender.AsLetter();
            set => Gender = GenderHelper.FromLetter(value);
        }
    }
}
