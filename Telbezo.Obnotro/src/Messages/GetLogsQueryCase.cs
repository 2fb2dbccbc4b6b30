/*
 * Log query cases with their protobuf names; zero is the unspecified default, and one selects
 * patient confirmation.
 */
namespace Telbezo.Obnotro.Messages;

public enum GetLogsQueryCase
{
  [Google.Protobuf.Reflection.OriginalName("GET_LOGS_QUERY_CASE_UNSPECIFIED")] Unspecified = 0,
  [Google.Protobuf.Reflection.OriginalName("GET_LOGS_QUERY_CASE_PATIENT_CONFIRMATION")] PatientConfirmation = 1,
}
