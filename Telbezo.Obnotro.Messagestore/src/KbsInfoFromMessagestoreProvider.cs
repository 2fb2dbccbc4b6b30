/*
 * Reads KBS state for patients from the stored message log. Get resolves the session and patient
 * to internal application, facility and patient ids through IdProvider. It then fills one KbsInfo
 * from the newest KBS create, end or cancel message, and separately from the newest write-opt-out
 * message. GetPatientsOfStatus instead runs raw SQL over the same Messages table to list the
 * patients whose newest KBS message has the requested kind. Command types are translated to type
 * ids on every call.
 */
using System.Collections.Immutable;
using System.Data;
using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using Telbezo.Obnotro.Messages;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Messagestore;

public class KbsInfoFromMessagestoreProvider : IKbsInfoProvider
{
    private readonly DataContext context;
    private readonly IdProvider idProvider;

    public KbsInfoFromMessagestoreProvider(DataContext context, IdProvider idProvider)
    {
        this.context = context;
        this.idProvider = idProvider;
    }
    public async Task<KbsInfo> Get(SessionInfo session, string patientId)
    {
        var patient = new PatientInfo { Id = patientId };
        // A bare KbsCreateCommand carrying only the patient id lets GetIds resolve the internal
        // patient id; its type id and user id are discarded.
        var (_, applicationId, facilityId, _, pId) = await this.idProvider.GetIds(session, new KbsCreateCommand() { Patient = patient });
        var result = new KbsInfo();
        // The two steps write separate fields of result, so their order does not matter. When
        // nothing matches, the defaults of a fresh KbsInfo are returned.
        await ApplyLastKbsMessage(applicationId, facilityId, pId, result);
        await ApplyLastWriteOptOutMessage(applicationId, facilityId, pId, result);
        return result;
    }

    public async Task<Id[]> GetPatientsOfStatus(SessionInfo session, KbsStatus status)
    {
        var (applicationId, facilityId, _) = await this.idProvider.GetIds(session);
        var createId = await this.idProvider.GetMessageTypeId(new KbsCreateCommand());
        var endId = await this.idProvider.GetMessageTypeId(new KbsEndCommand());
        var cancelId = await this.idProvider.GetMessageTypeId(new KbsCancelCommand());
        // Any other status, including Unknown, is rejected.
        var kbsTypeId = status switch
        {
            KbsStatus.Created => createId,
            KbsStatus.Ended => endId,
            KbsStatus.Canceled => cancelId,
            _ => throw new ArgumentException($"Invalid Status: {status}")
        };

        // The subquery finds the latest date of any KBS create, end or cancel message per patient
        // for this facility and application. Joining back on patient and date keeps that newest
        // message, and the outer filter keeps it only if it has the requested type. Unlike Get,
        // Success and Result are not checked. If messages of different types share a patient's
        // latest date, that patient can appear under each of those statuses.
        var query = @"select p.Extension, p.Oid
from Messages m
	inner join Patients p on m.PatientId = p.Id
inner join (
	select m0.PatientId, Max(m0.Date) as Date  
	from Messages m0 
	where m0.TypeId in (@createId,@endId,@cancelId) and m0.FacilityId = @facilityId and m0.ApplicationId = @applicationId
	group by m0.PatientId
	) x on m.PatientId = x.PatientId and m.Date = x.Date
where m.TypeId = @kbsTypeId";

        var result = new List<Id>();
        using (var command = this.context.Database.GetDbConnection().CreateCommand())
        {
            command.CommandText = query;
            command.CommandType = CommandType.Text;
            AddParameter(command, "@createId", createId);
            AddParameter(command, "@endId", endId);
            AddParameter(command, "@cancelId", cancelId);
            AddParameter(command, "@facilityId", facilityId);
            AddParameter(command, "@applicationId", applicationId);
            AddParameter(command, "@kbsTypeId", kbsTypeId);
            // The command is created on the raw connection, so the connection must be opened
            // before executing.
            await this.context.Database.OpenConnectionAsync();
            using var reader = await command.ExecuteReaderAsync();
            while (reader.Read())
            {
                // NULL or non-string columns become empty strings.
                result.Add(new()
                {
                    Extension = reader[0] as string ?? string.Empty,
                    Oid = reader[1] as string ?? string.Empty
                });
            }
        }

        return result.ToArray();
    }

    /// <summary>
    /// Only integer parameters are added; each name must match a placeholder in the query text.
    /// </summary>
    private static void AddParameter(DbCommand command, string name, int value)
    {
        var parameter = command.CreateParameter();
        parameter.ParameterName = name;
        parameter.Value = value;
        command.Parameters.Add(parameter);
    }

    private async Task ApplyLastKbsMessage(int applicationId, int facilityId, int pId, KbsInfo kbsInfo)
    {
        var kbsTypeIds = new int[3];
        kbsTypeIds[0] = await this.idProvider.GetMessageTypeId(new KbsCreateCommand());
        kbsTypeIds[1] = await this.idProvider.GetMessageTypeId(new KbsEndCommand());
        kbsTypeIds[2] = await this.idProvider.GetMessageTypeId(new KbsCancelCommand());

        // Sorting newest first and then taking FirstOrDefaultAsync yields the newest matching
        // message, or null when the patient has none of the three types.
        var lastKbsMessage = (await this.context.Messages
            .AsNoTracking()
            .OrderByDescending(x => x.Date)
            .FirstOrDefaultAsync(x => x.ApplicationId == applicationId
                && x.FacilityId == facilityId
                && x.PatientId == pId
                && kbsTypeIds.Contains(x.TypeId)));

        // Only the newest message is considered: if its Result is null, older messages are not
        // consulted and kbsInfo keeps its defaults.
        if (lastKbsMessage?.Result != null)
        {
            // Any type other than create or end maps to Canceled; the ids are compared in the
            // order they were filled above.
            kbsInfo.Status = lastKbsMessage.TypeId == kbsTypeIds[0] ? KbsStatus.Created : lastKbsMessage.TypeId == kbsTypeIds[1] ? KbsStatus.Ended : KbsStatus.Canceled;
            kbsInfo.StartDate = lastKbsMessage.Date.ToUniversalTime();
            // A failed message keeps its date but reports Unknown; for example, a newest end
            // command with Success false sets StartDate and leaves Status Unknown.
            kbsInfo.Status = lastKbsMessage.Success ? kbsInfo.Status : KbsStatus.Unknown;
        }
    }

    private async Task ApplyLastWriteOptOutMessage(int applicationId, int facilityId, int pId, KbsInfo kbsInfo)
    {
        // search for WriteOptOutCommand
        int type = await this.idProvider.GetMessageTypeId(new WriteOptOutCommand());
        var typeIds = new int[] { type };

        // Same newest-first lookup, restricted to the single write-opt-out type id.
        var lastWriteOptOutMessage = (await this.context.Messages
            .AsNoTracking()
            .OrderByDescending(x => x.Date)
            .FirstOrDefaultAsync(x => x.ApplicationId == applicationId
                && x.FacilityId == facilityId
                && x.PatientId == pId
                && typeIds.Contains(x.TypeId)));

        // As above, a newest message with a null Result counts as not found.
        if (lastWriteOptOutMessage?.Result != null)
        {
            kbsInfo.WriteOptOutMessageFound = true;
            kbsInfo.WriteOptOutMessageDate = lastWriteOptOutMessage.Date.ToUniversalTime();
        }
    }
}
