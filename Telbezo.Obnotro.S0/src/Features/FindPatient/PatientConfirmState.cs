/*
 * Whether a found patient is confirmed, and by whom.
 */
namespace Telbezo.Obnotro.S0.Features.FindPatient;

public enum PatientConfirmState
{
    Unspecified,
    NotConfirmed,
    ConfirmedFromCurrentUser,
    ConfirmedByOthers
}
