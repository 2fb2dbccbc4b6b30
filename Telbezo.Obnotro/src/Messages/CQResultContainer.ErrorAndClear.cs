namespace Telbezo.Obnotro.Messages
{
    public sealed partial class CQResultContainer
    {
        public static CQResultContainer CreateError(string errorText)
        {
            return new CQResultContainer { Success = false, ErrorText = errorText ?? string.Empty };
        }

        /// <summary>
        /// A new container with the outcome only (id, success, texts, date) and no payload.
        /// </summary>
        public CQResultContainer ClearAllData()
        {
            return new CQResultContainer
            {
                Id = Id,
                Success = Success,
                SuccessText = SuccessText,
                ErrorText = ErrorText,
                Date = Date?.Clone(),
            };
        }

        /// <summary>
        /// A new container without the patient's data (patient, documents, bytes, logs); session,
        /// user, contact confirmation and opt-out status stay.
        /// </summary>
        public CQResultContainer ClearSensibleData()
        {
            var result = ClearAllData();
            result.Session = Session?.Clone();
            result.User = User?.Clone();
            result.Kbs = Kbs?.Clone();
            result.OptOutStatus = OptOutStatus?.Clone();
            return result;
        }
    }
}
