#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Telbezo.Obnotro.Messages {

  /// <summary>Holder for reflection information generated from _messages.proto</summary>
  public static class MessagesReflection {

    #region Descriptor
    /// <summary>File descriptor for _messages.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // C# runs the static constructor before any static member of the class is first read, so the
      // field is already assigned when this getter runs and callers do not see null here. Every
      // read returns the same instance. If that constructor throws, for example on malformed
      // base64 or on a mismatch between the bytes and the registered types, each read of this
      // property instead raises TypeInitializationException, and the class stays unusable for the
      // rest of the process.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once, by the static constructor below, and not reassigned by any code here. The
    /// runtime runs a static constructor at most once and blocks other threads that touch the class
    /// until it finishes, so threads that read Descriptor concurrently for the first time all get
    /// the same fully built object rather than a half-initialized one.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Its steps depend on their order. First the bytes are decoded. Next the dependency
    /// descriptors are read, which runs the static setup of ModelReflection and TimestampReflection
    /// if they have not been touched yet. Only then is this file's descriptor built, because
    /// messages here refer to types such as PatientInfo, SessionInfo and Timestamp that live in
    /// those dependency files and must already exist as descriptors when FromGeneratedCode links
    /// the fields.
    /// </summary>
    static MessagesReflection() {
      // string.Concat joins the base64 chunks into one string with no separators, so the chunk
      // boundaries carry no meaning and only the total character sequence matters.
      // Convert.FromBase64String then yields the serialized descriptor bytes. Changing any single
      // character either alters the decoded schema or makes decoding fail with FormatException,
      // which surfaces as TypeInitializationException on first use. The bytes and the type list
      // passed below must describe the same messages, fields and oneofs, because the library
      // matches one against the other, so both have to change together.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cg9fbWVzc2FnZXMucHJvdG8SDVRyYW5zZG9rLkVsZ2EaDF9tb2RlbC5wcm90",
            "bxofZ29vZ2xlL3Byb3RvYnVmL3RpbWVzdGFtcC5wcm90byI/ChBLYnNDcmVh",
            "dGVDb21tYW5kEisKB3BhdGllbnQYASABKAsyGi5UcmFuc2Rvay5FbGdhLlBh",
            "dGllbnRJbmZvIjwKDUtic0VuZENvbW1hbmQSKwoHcGF0aWVudBgBIAEoCzIa",
            "LlRyYW5zZG9rLkVsZ2EuUGF0aWVudEluZm8iPwoQS2JzQ2FuY2VsQ29tbWFu",
            "ZBIrCgdwYXRpZW50GAEgASgLMhouVHJhbnNkb2suRWxnYS5QYXRpZW50SW5m",
            "byI/ChBLYnNPcHRPdXRDb21tYW5kEisKB3BhdGllbnQYASABKAsyGi5UcmFu",
            "c2Rvay5FbGdhLlBhdGllbnRJbmZvIkIKE0tic09wdE91dEVuZENvbW1hbmQS",
            "KwoHcGF0aWVudBgBIAEoCzIaLlRyYW5zZG9rLkVsZ2EuUGF0aWVudEluZm8i",
            "ZAoSS2JzRGVsZWdhdGVDb21tYW5kEisKB3BhdGllbnQYASABKAsyGi5UcmFu",
            "c2Rvay5FbGdhLlBhdGllbnRJbmZvEiEKA2dkYRgCIAEoCzIULlRyYW5zZG9r",
            "LkVsZ2EuUmVhbG0iQQoSV3JpdGVPcHRPdXRDb21tYW5kEisKB3BhdGllbnQY",
            "ASABKAsyGi5UcmFuc2Rvay5FbGdhLlBhdGllbnRJbmZvIkQKFVdyaXRlT3B0",
            "T3V0RW5kQ29tbWFuZBIrCgdwYXRpZW50GAEgASgLMhouVHJhbnNkb2suRWxn",
            "YS5QYXRpZW50SW5mbyI7CgxLYnNMaXN0UXVlcnkSKwoHcGF0aWVudBgBIAEo",
            "CzIaLlRyYW5zZG9rLkVsZ2EuUGF0aWVudEluZm8iPgoPR2V0S2JzSW5mb1F1",
            "ZXJ5EisKB3BhdGllbnQYASABKAsyGi5UcmFuc2Rvay5FbGdhLlBhdGllbnRJ",
            "bmZvIkMKFFBhcE9wdE91dFN0YXR1c1F1ZXJ5EisKB3BhdGllbnQYASABKAsy",
            "Gi5UcmFuc2Rvay5FbGdhLlBhdGllbnRJbmZvIkIKE0dldFNlc3Npb25JbmZv",
            "UXVlcnkSKwoHcGF0aWVudBgBIAEoCzIaLlRyYW5zZG9rLkVsZ2EuUGF0aWVu",
            "dEluZm8iZQoQRmluZFBhdGllbnRRdWVyeRIrCgdwYXRpZW50GAEgASgLMhou",
            "VHJhbnNkb2suRWxnYS5QYXRpZW50SW5mbxISCgpza2lwX2xvY2FsGAIgASgI",
            "EhAKCHNraXBfenBpGAMgASgIIioKFEdldExvY2FsUGF0aWVudFF1ZXJ5EhIK",
            "CnBhdGllbnRfaWQYASABKAkiRAoVQ29uZmlybVBhdGllbnRDb21tYW5kEisK",
            "B3BhdGllbnQYASABKAsyGi5UcmFuc2Rvay5FbGdhLlBhdGllbnRJbmZvIkEK",
            "EkZpbmREb2N1bWVudHNRdWVyeRIrCgdwYXRpZW50GAEgASgLMhouVHJhbnNk",
            "b2suRWxnYS5QYXRpZW50SW5mbyJCChNHZXRNZWRpY2F0aW9uc1F1ZXJ5EisK",
            "B3BhdGllbnQYASABKAsyGi5UcmFuc2Rvay5FbGdhLlBhdGllbnRJbmZvImUK",
            "EEdldERvY3VtZW50UXVlcnkSKwoHcGF0aWVudBgBIAEoCzIaLlRyYW5zZG9r",
            "LkVsZ2EuUGF0aWVudEluZm8SEQoJdW5pcXVlX2lkGAIgASgJEhEKCW1pbWVf",
            "dHlwZRgDIAEoCSKnCQoLQ1FDb250YWluZXISNQoKa2JzX2NyZWF0ZRgBIAEo",
            "CzIfLlRyYW5zZG9rLkVsZ2EuS2JzQ3JlYXRlQ29tbWFuZEgAEi8KB2tic19l",
            "bmQYAiABKAsyHC5UcmFuc2Rvay5FbGdhLktic0VuZENvbW1hbmRIABI1Cgpr",
            "YnNfY2FuY2VsGAMgASgLMh8uVHJhbnNkb2suRWxnYS5LYnNDYW5jZWxDb21t",
            "YW5kSAASNwoMZmluZF9wYXRpZW50GAQgASgLMh8uVHJhbnNkb2suRWxnYS5G",
            "aW5kUGF0aWVudFF1ZXJ5SAASOwoOZmluZF9kb2N1bWVudHMYBSABKAsyIS5U",
            "cmFuc2Rvay5FbGdhLkZpbmREb2N1bWVudHNRdWVyeUgAEjcKDGdldF9kb2N1",
            "bWVudBgGIAEoCzIfLlRyYW5zZG9rLkVsZ2EuR2V0RG9jdW1lbnRRdWVyeUgA",
            "Ej4KEGdldF9zZXNzaW9uX2luZm8YByABKAsyIi5UcmFuc2Rvay5FbGdhLkdl",
            "dFNlc3Npb25JbmZvUXVlcnlIABI2CgxnZXRfa2JzX2luZm8YCCABKAsyHi5U",
            "cmFuc2Rvay5FbGdhLkdldEtic0luZm9RdWVyeUgAEjYKC2tic19vcHRfb3V0",
            "GAkgASgLMh8uVHJhbnNkb2suRWxnYS5LYnNPcHRPdXRDb21tYW5kSAASPQoP",
            "a2JzX29wdF9vdXRfZW5kGAogASgLMiIuVHJhbnNkb2suRWxnYS5LYnNPcHRP",
            "dXRFbmRDb21tYW5kSAASOgoNd3JpdGVfb3B0X291dBgLIAEoCzIhLlRyYW5z",
            "ZG9rLkVsZ2EuV3JpdGVPcHRPdXRDb21tYW5kSAASQQoRd3JpdGVfb3B0X291",
            "dF9lbmQYDCABKAsyJC5UcmFuc2Rvay5FbGdhLldyaXRlT3B0T3V0RW5kQ29t",
            "bWFuZEgAEi8KCGdldF9sb2dzGA0gASgLMhsuVHJhbnNkb2suRWxnYS5HZXRM",
            "b2dzUXVlcnlIABI/Cg9jb25maXJtX3BhdGllbnQYDiABKAsyJC5UcmFuc2Rv",
            "ay5FbGdhLkNvbmZpcm1QYXRpZW50Q29tbWFuZEgAEkAKEWdldF9sb2NhbF9w",
            "YXRpZW50GA8gASgLMiMuVHJhbnNkb2suRWxnYS5HZXRMb2NhbFBhdGllbnRR",
            "dWVyeUgAEjUKDmtic19saXN0X3F1ZXJ5GBAgASgLMhsuVHJhbnNkb2suRWxn",
            "YS5LYnNMaXN0UXVlcnlIABJBChJnZXRfb3B0X291dF9zdGF0dXMYESABKAsy",
            "Iy5UcmFuc2Rvay5FbGdhLlBhcE9wdE91dFN0YXR1c1F1ZXJ5SAASPQoPZ2V0",
            "X21lZGljYXRpb25zGBIgASgLMiIuVHJhbnNkb2suRWxnYS5HZXRNZWRpY2F0",
            "aW9uc1F1ZXJ5SAASOQoMa2JzX2RlbGVnYXRlGBMgASgLMiEuVHJhbnNkb2su",
            "RWxnYS5LYnNEZWxlZ2F0ZUNvbW1hbmRIABIrCgdzZXNzaW9uGGMgASgLMhou",
            "VHJhbnNkb2suRWxnYS5TZXNzaW9uSW5mb0IHCgVlbnRyeSLSAwoRQ1FSZXN1",
            "bHRDb250YWluZXISCgoCaWQYASABKAkSDwoHc3VjY2VzcxgCIAEoCBIUCgxz",
            "dWNjZXNzX3RleHQYAyABKAkSEgoKZXJyb3JfdGV4dBgEIAEoCRIoCgRkYXRl",
            "GAYgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBINCgVieXRlcxgH",
            "IAEoDBIrCgdzZXNzaW9uGAggASgLMhouVHJhbnNkb2suRWxnYS5TZXNzaW9u",
            "SW5mbxIrCgdwYXRpZW50GAkgASgLMhouVHJhbnNkb2suRWxnYS5QYXRpZW50",
            "SW5mbxIlCgR1c2VyGAogASgLMhcuVHJhbnNkb2suRWxnYS5Vc2VySW5mbxIy",
            "Cglkb2N1bWVudHMYCyABKAsyHy5UcmFuc2Rvay5FbGdhLkRvY3VtZW50SW5m",
            "b0xpc3QSIwoDa2JzGAwgASgLMhYuVHJhbnNkb2suRWxnYS5LYnNJbmZvEi4K",
            "C2xvZ19lbnRyaWVzGA0gAygLMhkuVHJhbnNkb2suRWxnYS5DUUxvZ0VudHJ5",
            "EjMKDm9wdF9vdXRfc3RhdHVzGA4gASgLMhsuVHJhbnNkb2suRWxnYS5PcHRP",
            "dXRTdGF0dXMiugEKCkNRTG9nRW50cnkSKAoEZGF0ZRgBIAEoCzIaLmdvb2ds",
            "ZS5wcm90b2J1Zi5UaW1lc3RhbXASKQoFZXZlbnQYAiABKAsyGi5UcmFuc2Rv",
            "ay5FbGdhLkNRQ29udGFpbmVyEiUKBHVzZXIYAyABKAsyFy5UcmFuc2Rvay5F",
            "bGdhLlVzZXJJbmZvEjAKBnJlc3VsdBgEIAEoCzIgLlRyYW5zZG9rLkVsZ2Eu",
            "Q1FSZXN1bHRDb250YWluZXIiggEKDEdldExvZ3NRdWVyeRIrCgdwYXRpZW50",
            "GAEgASgLMhouVHJhbnNkb2suRWxnYS5QYXRpZW50SW5mbxIWCg5pbmNsdWRl",
            "X2ZhaWxlZBgCIAEoCBItCgRjYXNlGAMgASgOMh8uVHJhbnNkb2suRWxnYS5H",
            "ZXRMb2dzUXVlcnlDYXNlKmUKEEdldExvZ3NRdWVyeUNhc2USIwofR0VUX0xP",
            "R1NfUVVFUllfQ0FTRV9VTlNQRUNJRklFRBAAEiwKKEdFVF9MT0dTX1FVRVJZ",
            "X0NBU0VfUEFUSUVOVF9DT05GSVJNQVRJT04QAUIZqgIWVHJhbnNkb2suRWxn",
            "YS5NZXNzYWdlc2IGcHJvdG8z"));
      // Binds the decoded schema to C#. In the outer GeneratedClrTypeInfo, the first argument
      // registers GetLogsQueryCase as the only top-level enum, and the null means the file
      // declares no extensions. The inner array lists 22 message types, matched by position to the
      // messages in the descriptor. Each entry gives the type's static Parser and its property
      // names in field order. The trailing nulls mean no nested enums, extensions or nested types.
      // CQContainer alone also passes a oneof name, Entry, so the library can find its case
      // accessor. Reordering entries or renaming a property without updating this list breaks that
      // binding.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Telbezo.Obnotro.Model.ModelReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Telbezo.Obnotro.Messages.GetLogsQueryCase), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Telbezo.Obnotro.Messages.KbsCreateCommand), global::Telbezo.Obnotro.Messages.KbsCreateCommand.Parser, new[]{ "Patient" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Telbezo.Obnotro.Messages.KbsEndCommand), global::Telbezo.Obnotro.Messages.KbsEndCommand.Parser, new[]{ "Patient" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Telbezo.Obnotro.Messages.KbsCancelCommand), global::Telbezo.Obnotro.Messages.KbsCancelCommand.Parser, new[]{ "Patient" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Telbezo.Obnotro.Messages.KbsOptOutCommand), global::Telbezo.Obnotro.Messages.KbsOptOutCommand.Parser, new[]{ "Patient" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Telbezo.Obnotro.Messages.KbsOptOutEndCommand), global::Telbezo.Obnotro.Messages.KbsOptOutEndCommand.Parser, new[]{ "Patient" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Telbezo.Obnotro.Messages.KbsDelegateCommand), global::Telbezo.Obnotro.Messages.KbsDelegateCommand.Parser, new[]{ "Patient", "Gda" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Telbezo.Obnotro.Messages.WriteOptOutCommand), global::Telbezo.Obnotro.Messages.WriteOptOutCommand.Parser, new[]{ "Patient" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Telbezo.Obnotro.Messages.WriteOptOutEndCommand), global::Telbezo.Obnotro.Messages.WriteOptOutEndCommand.Parser, new[]{ "Patient" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Telbezo.Obnotro.Messages.KbsListQuery), global::Telbezo.Obnotro.Messages.KbsListQuery.Parser, new[]{ "Patient" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Telbezo.Obnotro.Messages.GetKbsInfoQuery), global::Telbezo.Obnotro.Messages.GetKbsInfoQuery.Parser, new[]{ "Patient" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Telbezo.Obnotro.Messages.PapOptOutStatusQuery), global::Telbezo.Obnotro.Messages.PapOptOutStatusQuery.Parser, new[]{ "Patient" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Telbezo.Obnotro.Messages.GetSessionInfoQuery), global::Telbezo.Obnotro.Messages.GetSessionInfoQuery.Parser, new[]{ "Patient" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Telbezo.Obnotro.Messages.FindPatientQuery), global::Telbezo.Obnotro.Messages.FindPatientQuery.Parser, new[]{ "Patient", "SkipLocal", "SkipZpi" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Telbezo.Obnotro.Messages.GetLocalPatientQuery), global::Telbezo.Obnotro.Messages.GetLocalPatientQuery.Parser, new[]{ "PatientId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Telbezo.Obnotro.Messages.ConfirmPatientCommand), global::Telbezo.Obnotro.Messages.ConfirmPatientCommand.Parser, new[]{ "Patient" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Telbezo.Obnotro.Messages.FindDocumentsQuery), global::Telbezo.Obnotro.Messages.FindDocumentsQuery.Parser, new[]{ "Patient" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Telbezo.Obnotro.Messages.GetMedicationsQuery), global::Telbezo.Obnotro.Messages.GetMedicationsQuery.Parser, new[]{ "Patient" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Telbezo.Obnotro.Messages.GetDocumentQuery), global::Telbezo.Obnotro.Messages.GetDocumentQuery.Parser, new[]{ "Patient", "UniqueId", "MimeType" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Telbezo.Obnotro.Messages.CQContainer), global::Telbezo.Obnotro.Messages.CQContainer.Parser, new[]{ "KbsCreate", "KbsEnd", "KbsCancel", "FindPatient", "FindDocuments", "GetDocument", "GetSessionInfo", "GetKbsInfo", "KbsOptOut", "KbsOptOutEnd", "WriteOptOut", "WriteOptOutEnd", "GetLogs", "ConfirmPatient", "GetLocalPatient", "KbsListQuery", "GetOptOutStatus", "GetMedications", "KbsDelegate", "Session" }, new[]{ "Entry" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Telbezo.Obnotro.Messages.CQResultContainer), global::Telbezo.Obnotro.Messages.CQResultContainer.Parser, new[]{ "Id", "Success", "SuccessText", "ErrorText", "Date", "Bytes", "Session", "Patient", "User", "Documents", "Kbs", "LogEntries", "OptOutStatus" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Telbezo.Obnotro.Messages.CQLogEntry), global::Telbezo.Obnotro.Messages.CQLogEntry.Parser, new[]{ "Date", "Event", "User", "Result" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Telbezo.Obnotro.Messages.GetLogsQuery), global::Telbezo.Obnotro.Messages.GetLogsQuery.Parser, new[]{ "Patient", "IncludeFailed", "Case" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion
