/*
 * Holds one patient's identity, birth and admission data, address, contact details and three
 * Participant slots as an immutable value record. Two computed properties turn the admission start
 * and end into compact timestamp strings by removing the colon from the UTC offset. A missing end
 * date yields null.
 */
using System.Globalization;

namespace Telbezo.Obnotro.Cda.Model;

public record Patient(
    Guid PatientId,
    string GivenName,
    string FamilyName,
    string Svnr,
    string Prefix,
    string BirthName,
    string BirthCity,
    DateTime BirthTime,
    string Gender,
    DateTime AdmissionFrom,
    DateTime? AdmissionTo,
    Address? HomeAddress,
    Telecom? Telecom,
    Participant ParticipantGuardian,
    Participant ParticipantHausarzt,
    Participant ParticipantVertrauensperson)
{
    /// <summary>
    /// Each call draws a new random PatientId, so two default patients never compare equal as
    /// records. Address and Telecom stay null, and each Participant slot gets its own fresh
    /// instance.
    /// </summary>
    public Patient() : this(
        Guid.NewGuid(),
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        DateTime.MinValue,
        string.Empty,
        DateTime.MinValue,
        null,
        null,
        null,
        new Participant(),
        new Participant(),
        new Participant()
    )
    {

    }


    /// <summary>
    /// Fixed Format YYYYMMDDHHMMSS+2
    /// </summary>
    public string AdmissionFromAsCda => AdmissionFrom.ToString("yyyyMMddHHmmsszzzz", DateTimeFormatInfo.CurrentInfo).Replace(":", "");


    /// <summary>
    /// Fixed Format YYYYMMDDHHMMSS+2
    /// </summary>
    public string? AdmissionToAsCda => AdmissionTo?.ToString("yyyyMMddHHmmsszzzz", DateTimeFormatInfo.CurrentInfo).Replace(":", "");
}
