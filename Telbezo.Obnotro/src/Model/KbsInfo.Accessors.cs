using Google.Protobuf.WellKnownTypes;

namespace Telbezo.Obnotro.Model
{
    public sealed partial class KbsInfo
    {
        /// <summary>
        /// Date as a DateTime.
        /// </summary>
        public DateTime StartDate
        {
            get => Date?.ToDateTime() ?? default;
            set => Date = Timestamp.FromDateTime(value.ToUniversalTime());
        }

        public bool WriteOptOutMessageFound
        {
            get => WriteOptOut;
            set => WriteOptOut = value;
        }

        /// <summary>
        /// When the newest write opt-out message was stored; not serialized.
        /// </summary>
        public DateTime WriteOptOutMessageDate { get; set; }
    }
}
