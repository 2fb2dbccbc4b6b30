namespace Telbezo.Obnotro.Messages
{
    public sealed partial class CQContainer
    {
        /// <summary>
        /// The message set in the entry oneof, or null when none is set.
        /// </summary>
        public ICQMessage GetMessage()
        {
            // Every oneof case must be listed here. A case left out falls to the default and
            // returns null, exactly as when no entry is set.
            return EntryCase switch
            {
                EntryOneofCase.KbsCreate => KbsCreate,
                EntryOneofCase.KbsEnd => KbsEnd,
                EntryOneofCase.KbsCancel => KbsCancel,
                EntryOneofCase.FindPatient => FindPatient,
                EntryOneofCase.FindDocuments => FindDocuments,
                EntryOneofCase.GetDocument => GetDocument,
                EntryOneofCase.GetSessionInfo => GetSessionInfo,
                EntryOneofCase.GetKbsInfo => GetKbsInfo,
                EntryOneofCase.KbsOptOut => KbsOptOut,
                EntryOneofCase.KbsOptOutEnd => KbsOptOutEnd,
                EntryOneofCase.WriteOptOut => WriteOptOut,
                EntryOneofCase.WriteOptOutEnd => WriteOptOutEnd,
                EntryOneofCase.GetLogs => GetLogs,
                EntryOneofCase.ConfirmPatient => ConfirmPatient,
                EntryOneofCase.GetLocalPatient => GetLocalPatient,
                EntryOneofCase.KbsListQuery => KbsListQuery,
                EntryOneofCase.GetOptOutStatus => GetOptOutStatus,
                EntryOneofCase.GetMedications => GetMedications,
                EntryOneofCase.KbsDelegate => KbsDelegate,
                _ => null,
            };
        }
    }
}
