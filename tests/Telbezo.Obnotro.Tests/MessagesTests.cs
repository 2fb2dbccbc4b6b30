using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Telbezo.Obnotro.Messages;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Tests;

public class MessagesTests
{
    [Fact]
    public void ContainerRoundTripsThroughTheMessagesDescriptor()
    {
        var container = new KbsCreateCommand { Patient = new PatientInfo { Id = "101", SocialSecurityNumber = "1239120340", Gender = Gender.Male } }
            .CreateContainer(new SessionInfo { SessionId = "s1", User = new UserInfo { Id = "1" }, SendingFacility = new Realm { Oid = "1.2.3" } });

        var parsed = CQContainer.Parser.ParseFrom(container.ToByteArray());

        Assert.Equal(CQContainer.EntryOneofCase.KbsCreate, parsed.EntryCase);
        Assert.IsType<KbsCreateCommand>(parsed.GetMessage());
        Assert.Equal("1239120340", parsed.KbsCreate.Patient.SocialSecurityNumber);
        Assert.Equal("1.2.3", parsed.Session.SendingFacility.Oid);
        Assert.Contains("kbsCreate", JsonFormatter.Default.Format(parsed));
    }

    [Fact]
    public void ClearedResultsKeepTheOutcomeButNotThePatient()
    {
        var result = new CQResultContainer
        {
            Success = true, SuccessText = "ok", Date = Timestamp.FromDateTime(DateTime.UtcNow),
            Patient = new PatientInfo { FamilyName = "Maier" }, Kbs = new KbsInfo { Status = KbsStatus.Created },
            Bytes = ByteString.CopyFromUtf8("x"),
        };

        var all = result.ClearAllData();
        var sensible = result.ClearSensibleData();

        Assert.True(all.Success);
        Assert.Equal("ok", all.SuccessText);
        Assert.Null(all.Patient);
        Assert.Null(all.Kbs);
        Assert.Null(sensible.Patient);
        Assert.True(sensible.Bytes.IsEmpty);
        Assert.Equal(KbsStatus.Created, sensible.Kbs.Status);
        Assert.NotNull(result.Patient);
    }

    [Fact]
    public void ClearSensibleDataOfACommandDropsOnlyThePatient()
    {
        var command = new FindPatientQuery { Patient = new PatientInfo { Id = "101" }, SkipZpi = true };

        var cleared = (FindPatientQuery)command.ClearSensibleData();

        Assert.Null(cleared.Patient);
        Assert.True(cleared.SkipZpi);
        Assert.Equal("101", command.Patient.Id);
    }

    [Theory]
    [InlineData(KbsStatus.Created, CQContainer.EntryOneofCase.KbsEnd, true)]
    [InlineData(KbsStatus.Optout, CQContainer.EntryOneofCase.KbsCreate, false)]
    public void StateChangeValidatorFollowsItsTable(KbsStatus from, CQContainer.EntryOneofCase command, bool allowed)
    {
        Assert.Equal(allowed, new KbsStateChangeValidator().CanChange(from, command));
    }

    [Fact]
    public void StateChangeValidatorRefusesQueriesAndUnknownStates()
    {
        var validator = new KbsStateChangeValidator();

        Assert.Throws<ArgumentException>(() => validator.CanChange(KbsStatus.Created, CQContainer.EntryOneofCase.FindDocuments));
        Assert.Throws<KeyNotFoundException>(() => validator.CanChange(KbsStatus.Unknown, CQContainer.EntryOneofCase.KbsCreate));
    }

    [Theory]
    [InlineData("1239120340", true)]
    [InlineData("1238120340", false)] // wrong check digit
    [InlineData("123912034", false)]
    [InlineData("12391203a0", false)]
    [InlineData(null, false)]
    public void SocialSecurityNumberCheckDigit(string ssn, bool valid)
    {
        Assert.Equal(valid, SSNHelper.IsValid(ssn));
    }

    [Theory]
    [InlineData("M", Gender.Male, "M")]
    [InlineData("W", Gender.Female, "F")]
    [InlineData("w", Gender.Undefined, "")]
    [InlineData("Q", Gender.Undefined, "")]
    public void GenderTextMapsLettersBothWays(string letter, Gender gender, string back)
    {
        var patient = new PatientInfo { GenderText = letter };

        Assert.Equal(gender, patient.Gender);
        Assert.Equal(back, patient.GenderText);
    }
}
