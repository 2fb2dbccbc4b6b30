/*
 * Loads a patient's name, gender, birth date and social security number from the database of the
 * tenant whose facility OID matches, and returns them in a CQResultContainer. A missing tenant,
 * connection string or row becomes ErrorText rather than an exception. Errors from opening the
 * connection or running the query are not caught here.
 */
using Microsoft.Data.SqlClient;
using OneOf;
using Telbezo.Obnotro.DataProviders;
using Telbezo.Obnotro.Messages;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.S0.Services;

public class PatientInfoProvider
{
    TdSettings _tdSettings;

    public PatientInfoProvider(TdSettings tdSettings)
    {
        _tdSettings = tdSettings;
    }

    public async Task<CQResultContainer> Get(string oidNumber, int seniorId)
    {
        var tenantConfig = _tdSettings.Tenants.Where(x => x.Facility.Oid == oidNumber).FirstOrDefault();
        if (tenantConfig == null)
        {
            return new CQResultContainer { ErrorText = "no tenant" };
        }

        var connectionString = _tdSettings.GetConnectionString(tenantConfig.Database);
        if (string.IsNullOrEmpty(connectionString))
        {
            return new CQResultContainer { ErrorText = "no connectionstring" };
        }

        // The left join keeps the patient row even when there is no tblSenior1 entry. Those
        // columns then come back as DBNull, which the as and is checks below turn into empty
        // strings or a null birth date.
        string sql = "select s.SeniorID, s.Nachname, s.Vorname, s1.VNummer1, s1.geschlecht, s1.Geburtsdatum\r\n" +
                     "From tblSenior s\r\n" +
                     "left join tblSenior1 s1 on s.SeniorID = s1.SeniorID Where s.SeniorID = @seniorid;";


        using SqlConnection conn = new SqlConnection(connectionString);
        await conn.OpenAsync();


        using SqlCommand cmd = new SqlCommand(sql, conn);
        cmd.Parameters.Add(new SqlParameter("@seniorid", System.Data.SqlDbType.Int) { Value = seniorId });

        using SqlDataReader reader = await cmd.ExecuteReaderAsync();
        // Only the first row is read. No row yields an error naming the requested id.
        if (reader.Read())
        {
            var info = new PatientInfo
            {
                Id = ((reader["SeniorID"] as int?) ?? 0).ToString(),
                FamilyName = (reader["Nachname"] as string) ?? string.Empty,
                GivenName = (reader["Vorname"] as string) ?? string.Empty,
                BirthdateAsDateTime = (reader["Geburtsdatum"] is DateTime birthdate) ? birthdate : null,
                GenderText = (reader["geschlecht"] as string) ?? string.Empty,
                SocialSecurityNumber = (reader["VNummer1"] as string) ?? string.Empty
            };

            return new CQResultContainer { Patient = info };
        }

        return new CQResultContainer { ErrorText = $"Failed to read '{seniorId}'" };
    }
}
