/*
 * Persists commands and queries as Message rows and reads them back. Set validates the message,
 * resolves ids through IdProvider, stores a patient hash plus protobuf serializations with
 * sensitive data cleared, and saves at once. Get and GetLogs rebuild messages by resolving the
 * stored type name to a generated protobuf descriptor. The two check methods compare the current
 * patient hash with hashes from earlier successful messages for the same facility and patient.
 * That hash is SHA-256 over facility OID, internal patient id and social security number. A static
 * cache of type ids is shared by all instances.
 */
using System.Security.Cryptography;
using System.Text;
using Google.Protobuf;
using static Google.Protobuf.WellKnownTypes.TimeExtensions;
using Microsoft.EntityFrameworkCore;
using Telbezo.Obnotro.Messages;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Messagestore;

public sealed class Repository : IMessageRepository
{
    private readonly IdProvider idProvider;
    private readonly DataContext context;

    public Repository(DataContext context, IdProvider idProvider)
    {
        this.context = context;
        this.idProvider = idProvider;
    }

    /// <summary>
    /// Looks up the newest message for a token that is either a session id or a Base64 patient
    /// hash. Returns the default tuple, with every element null, when the token is empty or no row
    /// matches.
    /// </summary>
    public async Task<(SessionInfo session, ICQMessage message, CQResultContainer? result)> Get(string token)
    {
        if (string.IsNullOrEmpty(token))
        {
            return default;
        }

        // A GUID token is normalized to the lower-case hyphenated form before it is compared with
        // SessionId.
        var sessionId = Guid.TryParse(token, out var guid) ? guid.ToString() : string.Empty;
        byte[]? hash = null;
        if (string.IsNullOrEmpty(sessionId))
        {
            // Decoding failures are swallowed. A token that is not valid Base64, such as one whose
            // length is not a multiple of four, or that decodes to nothing, is used as a raw
            // session id instead.
            try
            {
                hash = Convert.FromBase64String(token);
            }
            catch { }

            if ((hash?.Length ?? 0) == 0)
            {
                sessionId = token;
            }
        }

        // SessionId is matched when a session id was derived; otherwise Hash is compared with the
        // decoded bytes. The newest row wins.
        var dbResult = await this.context.Messages
            .Where(x => !string.IsNullOrEmpty(sessionId) ? x.SessionId == sessionId : x.Hash == hash)
            .Include(x => x.Type)
            .Include(x => x.User)
            .Include(x => x.Application)
            .Include(x => x.Facility)
            .AsNoTracking()
            .OrderByDescending(x => x.Date)
            .FirstOrDefaultAsync();

        if (dbResult == null)
        {
            return default;
        }

        var message = GetCQMessage(dbResult);
        CQResultContainer? result = null;
        if (dbResult.Result != null)
        {
            // An empty stored result becomes a default container, while a null Result leaves
            // result null.
            result = dbResult.Result.Length == 0 ? new CQResultContainer() : CQResultContainer.Descriptor.Parser.ParseFrom(dbResult.Result) as CQResultContainer;
        }

        // The Includes above load Application, Facility and User, which this mapping dereferences.
        var session = new SessionInfo
        {
            SendingApplication = new Realm { Name = dbResult.Application.Name, Oid = dbResult.Application.Oid },
            SendingFacility = new Realm { Name = dbResult.Facility.Name, Oid = dbResult.Facility.Oid },
            SessionId = dbResult.SessionId,
            User = new UserInfo() { Id = dbResult.User.UserId, FamilyName = dbResult.User.FamilyName, GivenName = dbResult.User.GivenName, Role = dbResult.User.Role }
        };

        return (session, message, result);
    }

    public async Task Set(SessionInfo session, ICQMessage message, CQResultContainer? result)
    {
        // Rejected messages throw before any id is resolved or any row is written.
        if (!IsCommandOrQuery(message))
        {
            throw new Exception("Only messages implementing ICommand or IQuery<> are allowed");
        }

        var (typeId, applicationId, facilityId, userId, patientId) = await this.idProvider.GetIds(session, message);
        // Stored in local time; readers convert with ToUniversalTime.
        var now = DateTime.Now;
        // Messages without a patient store an empty hash, which the check methods skip when
        // comparing.
        var hash = new byte[] { };
        if (message is ICQMessageWithPatient m)
        {
            hash = GetPatientHash(session.SendingFacility.Oid, patientId, m.Patient);
        }

        // Result holds the serialized value of ClearSensibleData(result), and Data holds the
        // AsProtobuf form of ClearSensibleData(); either is null when clearing yields null.
        var resultData = GetData(message, result);
        var clearedData = GetData(message);
        // Success is false when no result is given.
        var dbMessage = new Message
        {
            ApplicationId = applicationId,
            Data = clearedData,
            Result = resultData,
            Date = now,
            FacilityId = facilityId,
            Hash = hash,
            SessionId = session.SessionId,
            TypeId = typeId,
            UserId = userId,
            PatientId = patientId,           
            Success = result?.Success ?? false
        };

        this.context.Messages.Add(dbMessage);

        // A save that writes no rows raises an exception without a message.
        if (await this.context.SaveChangesAsync() <= 0)
        {
            throw new Exception();
        }
    }

    /// <summary>
    /// Message types that must pass the four-eyes check.
    /// </summary>
    private static readonly Type[] fourEyesPrincipleEquired = 
    [
        typeof(FindDocumentsQuery)
    ];

    /// <summary>
    /// Types whose earlier successful messages by other users count as the second check.
    /// </summary>
    private static readonly Type[] fourEyesPrincipleRelevantTypes =
    [
        typeof(ConfirmPatientCommand),
        typeof(KbsCreateCommand),
        typeof(FindDocumentsQuery),
    ];

    /// <summary>
    /// Filled on the first four-eyes check of a required type and then shared by every instance.
    /// </summary>
    private static int[] fourEyesPrincipleRelevantTypeIds = [];

    public async Task<(bool valid, string message)> IsFourEyesPrincipleFullfilled(SessionInfo session, ICQMessage message)
    {
        // Ids are resolved before the type test, so GetIds runs for every message, even those that
        // pass at once.
        var (_, applicationId, facilityId, userId, patientId) = await this.idProvider.GetIds(session, message);
        if (Array.IndexOf(fourEyesPrincipleEquired, message.GetType()) < 0)
        {
            return (true, string.Empty);
        }

        if (fourEyesPrincipleRelevantTypeIds.Length == 0)
        {
            var rel = new List<int>();
            foreach (var type in fourEyesPrincipleRelevantTypes)
            {
                rel.Add(await this.idProvider.GetMessageTypeId((ICQMessage)Activator.CreateInstance(type)));
            }

            fourEyesPrincipleRelevantTypeIds = [.. rel];
        }

        if (message is ICQMessageWithPatient m)
        {
            var hash = GetPatientHash(session.SendingFacility.Oid, patientId, m.Patient);

            // Only successful messages of other users at the same facility and patient count; the
            // application is not filtered.
            var hashes = await this.context.Messages
                .Where(x => x.FacilityId == facilityId && x.PatientId == patientId && x.Success && fourEyesPrincipleRelevantTypeIds.Contains(x.TypeId))
                .Where(x => x.UserId != userId)
                .Select(x => x.Hash)
                .Distinct()
                .ToArrayAsync();

            // Any non-empty stored hash that differs from the current one fails with the
            // hash-mismatch message. Null or empty hashes are ignored here but still count in the
            // length test below, so a result holding only empty hashes passes.
            if (hashes.Where(x => x != null && x.Length > 0 && !hash.SequenceEqual(x)).Any())
            {
                return (false, $"Es gibt Unstimmigkeiten bezüglich des Hash. Kontakieren Sie Ihren Systembetreuer.");
            }
            
            // With no qualifying message from another user, the patient counts as not yet
            // verified.
            if (hashes.Length == 0)
            {
                return (false, $"Die Daten dieser Patientin / dieses Patienten wurden noch nicht verifiziert.");
            }
        }

        return (true, string.Empty);
    }

    /// <summary>
    /// Requires a successful ConfirmPatientCommand for the patient at this facility by any user,
    /// the current one included. It applies the same hash comparison as the four-eyes check, and
    /// messages without a patient pass.
    /// </summary>
    public async Task<(bool valid, string message)> IsPatientConfirmed(SessionInfo session, ICQMessage message)
    {
        if (Array.IndexOf(patientConfirmationEquired, message.GetType()) < 0)
        {
            return (true, string.Empty);
        }

        var (_, applicationId, facilityId, userId, patientId) = await this.idProvider.GetIds(session, message);
        var typeId = await this.idProvider.GetMessageTypeId(new ConfirmPatientCommand());

        if (message is ICQMessageWithPatient m)
        {
            var hash = GetPatientHash(session.SendingFacility.Oid, patientId, m.Patient);
            var hashes = await this.context.Messages
                .Where(x => x.FacilityId == facilityId)
                .Where(x => x.PatientId == patientId && x.Success)
                .Where(x => x.TypeId == typeId)
                .Select(x => x.Hash).Distinct()
                .ToArrayAsync();

            if (hashes.Where(x => x != null && x.Length > 0 && !hash.SequenceEqual(x)).Any())
            {
                return (false, $"Es gibt Unstimmigkeiten bezüglich des Hash. Kontakieren Sie Ihren Systembetreuer.");
            }

            if (hashes.Length == 0)
            {
                return (false, $"Die Daten dieser Patientin / dieses Patienten wurden noch nicht verifiziert.");
            }
        }

        return (true, string.Empty);
    }

    /// <summary>
    /// Only these types are checked by IsPatientConfirmed; all others pass without a query.
    /// </summary>
    private static readonly Type[] patientConfirmationEquired =
    [
        typeof(KbsCreateCommand),
        typeof(FindDocumentsQuery),
    ];

    public async Task<CQLogEntry[]> GetLogs(SessionInfo session, PatientInfo patient, bool includeFailed, Type[]? messageTypes = null)
    {
        // GetSessionInfoQuery is used only to resolve ids; its type id also serves below to drop
        // session-info queries from the default log.
        var (sessionInfoQueryTypeId, applicationId, facilityId, _, pId) = await this.idProvider.GetIds(session, new GetSessionInfoQuery { Patient = patient });
        var getLogsQueryTypeId = await this.idProvider.GetMessageTypeId(new GetLogsQuery());

        var query = this.context.Messages
            .Include(x => x.Type)
            .Include(x => x.User)
            .AsNoTracking()
            .OrderByDescending(x => x.Date)
            .Where(x => x.ApplicationId == applicationId
                && x.FacilityId == facilityId
                && x.PatientId == pId);

        if (!includeFailed)
        {
            query = query.Where(x => x.Success);
        }

        // An explicit type list replaces the default exclusion, so GetSessionInfoQuery and
        // GetLogsQuery entries are returned when requested. Each type needs a public parameterless
        // constructor for Activator.CreateInstance and must implement ICQMessage.
        if (messageTypes?.Length > 0)
        {
            var typeIds = new List<int>();

            foreach (var type in messageTypes)
            {
                typeIds.Add(await this.idProvider.GetMessageTypeId((ICQMessage)Activator.CreateInstance(type)));
            }

            query = query.Where(x => typeIds.Contains(x.TypeId));
        } else
        {
            query = query.Where(x => x.TypeId != sessionInfoQueryTypeId && x.TypeId != getLogsQueryTypeId);
        }

        var results = await query.ToArrayAsync();

        // Entries keep the newest-first order, Event is rebuilt from Data through GetCQMessage,
        // and a null Result parses as an empty container.
        return results.Select(x => new CQLogEntry
        {
            Date = x.Date.ToUniversalTime().ToTimestamp(),
            Event = GetCQMessage(x).CreateContainer(),
            User = new UserInfo { Id = x.User.UserId, FamilyName = x.User.FamilyName, GivenName = x.User.GivenName, Role = x.User.Role },
            Result = CQResultContainer.Parser.ParseFrom(x.Result ?? [])
        }).ToArray(); 
    }

    private static byte[] GetPatientHash(string facilityOid, int patientId, PatientInfo patient)
    {
        // The parts are joined without a separator, so OID "1.2", patient id 34 and number "56"
        // hash the text "1.23456"; Encoding.ASCII turns non-ASCII characters into '?'.
        return SHA256.HashData(Encoding.ASCII.GetBytes($"{facilityOid}{patientId}{patient.SocialSecurityNumber}"));
    }

    private static ICQMessage GetCQMessage(Message dbResult)
    {
        ICQMessage? message = default;
        if (dbResult.Data != null)
        {
            // Finds the stored type name in the assembly that defines SessionInfo and reads the
            // static Descriptor property of the generated protobuf class.
            var prop = typeof(SessionInfo).Assembly.GetType(dbResult.Type.Type)?.GetProperty("Descriptor", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            var descriptor = (Google.Protobuf.Reflection.MessageDescriptor?)prop?.GetValue(null);
            // Empty Data yields a fresh instance of the descriptor's CLR type; null Data makes the
            // method return null.
            if (dbResult.Data.Length == 0)
            {
                message = (ICQMessage?)Activator.CreateInstance(descriptor!.ClrType);
            }
            else
            {
                message = descriptor!.Parser.ParseFrom(dbResult.Data) as ICQMessage;
            }
        }
        return message!;
    }

    private static byte[]? GetData(ICQMessage? message, CQResultContainer? result)
    {
        // Serializes whatever ClearSensibleData(result) returns; a null message or a null outcome
        // gives null.
        var msg = message?.ClearSensibleData(result);
        return msg?.ToByteArray();
    }

    private static byte[]? GetData(ICQMessage? message)
    {
        // A null message, a null cleared message or a null protobuf form each give null, which Set
        // stores as a null Data column.
        if (message == null)
        {
            return null;
        }

        var clearedMessage = message.ClearSensibleData();
        if (clearedMessage == null)
        {
            return null;
        }

        var protobufMessage = clearedMessage.AsProtobuf();
        if (protobufMessage == null)
        {
            return null;
        }

        return protobufMessage.ToByteArray();
    }

    private static bool IsCommandOrQuery(ICQMessage msg)
    {
        return msg is ICommand || msg is IQuery;
    }
}
