/*
 * Decides whether a KBS status may move to another using a fixed table of allowed targets per
 * source status; the command overload first maps a container entry kind to the status it would
 * produce, then checks the same table.
 */
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Messages;

public class KbsStateChangeValidator {
    /// <summary>
    /// Keys are source statuses; a status missing from the keys makes the indexer throw
    /// KeyNotFoundException. Canceled may move to Canceled again, while Optout may only move to
    /// Unspecified.
    /// </summary>
    private static Dictionary<KbsStatus, KbsStatus[]> Valid = new() {
        { KbsStatus.Unspecified, [
            KbsStatus.Created,
            KbsStatus.Canceled,
            KbsStatus.Ended,
            KbsStatus.Optout,
        ]},
        { KbsStatus.Created, [
            KbsStatus.Canceled, 
            KbsStatus.Ended,
        ]},
        { KbsStatus.Ended, [
            KbsStatus.Optout, 
            KbsStatus.Canceled,
            KbsStatus.Created,
        ]},
        { KbsStatus.Canceled,[
            KbsStatus.Optout,
            KbsStatus.Canceled,
            KbsStatus.Created,
        ]},
        { KbsStatus.Optout,[
            KbsStatus.Unspecified,
        ]},
    };
    public bool CanChange(KbsStatus from, KbsStatus to) {
        return Valid[from].Contains(to);
    }

    public bool CanChange(KbsStatus from, CQContainer.EntryOneofCase command) {
        // From Optout with KbsOptOutEnd: Convert yields Unspecified, which is listed, so true;
        // from Created with KbsOptOut: Optout is not in [Canceled, Ended], so false.
        return Valid[from].Contains(Convert(command));
    }

    /// <summary>
    /// Any other entry kind throws ArgumentException.
    /// </summary>
    static KbsStatus Convert(CQContainer.EntryOneofCase command)
        => command switch {
            CQContainer.EntryOneofCase.KbsCreate => KbsStatus.Created,
            CQContainer.EntryOneofCase.KbsEnd => KbsStatus.Ended,
            CQContainer.EntryOneofCase.KbsCancel => KbsStatus.Canceled,
            CQContainer.EntryOneofCase.KbsOptOut => KbsStatus.Optout,
            CQContainer.EntryOneofCase.KbsOptOutEnd => KbsStatus.Unspecified,
            _ => throw new ArgumentException($"{command} is not valid"
        ),
    };
}
