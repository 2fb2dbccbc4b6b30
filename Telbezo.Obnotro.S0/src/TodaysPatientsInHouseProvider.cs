/*
 * Reads patient data straight from a SQL Server database using one connection string. Resolve
 * lists the ids of patients with a non-imaginary occupancy today, and GetPatient loads one
 * patient's personal data by id. Each call opens and disposes its own connection, so the two
 * methods share no state beyond the connection string.
 */
using Microsoft.Data.SqlClient;
using System.Data;
using System.Security.Claims;
using Telbezo.Obnotro.Model;
 
namespace Telbezo.Obnotro.S0
{
    public class TodaysPatientsInHouseProvider
    {
        private readonly string _connectionstring;
        private readonly ILogger? _logger;

        public TodaysPatientsInHouseProvider(string connectionstring, ILogger logger)
        {
            _connectionstring = connectionstring;
            _logger = logger;
        }

        /// <summary>
        /// Queries fnTdSeniorBelegung for the server's current date, keeps rows with imaginaer = 0,
        /// and groups by SeniorID so each id appears once. The ids are returned as decimal strings,
        /// and the array is empty if nothing matches.
        /// </summary>
        public async Task<string[]> Resolve()
        {
            _logger?.LogDebug("get todays patients in house");

            using (var connection = new SqlConnection(_connectionstring))
            {
                await connection.OpenAsync();
                var query = @"SELECT aktBel.SeniorID FROM fnTdSeniorBelegung(GETDATE()) aktBel 
WHERE (aktBel.imaginaer = 0) GROUP BY aktBel.SeniorID";

                using (var command = new SqlCommand(query, connection))
                {
                    var result = new List<string>();
                    using (var reader = await command.ExecuteReaderAsync())
                    {
                        while (reader.Read())
                        {
                            result.Add($"{reader.GetInt32(0)}");
                        }
                    }
                    return result.ToArray();
                }
            }
        }

        /// <summary>
        /// Returns null when no senior row exists for the id.
        /// </summary>
        public async Task<PatientInfo?> GetPatient(Id id)
        {
            _logger?.LogDebug($"get patientinfo for {id.Extension}");

            using (var connection = new SqlConnection(_connectionstring))
            {
                await connection.OpenAsync();
                // The LEFT JOIN keeps the senior row even when tblSenior1 has no matching row; the
                // tblSenior1 columns then come back as DBNull and fall back to defaults below.
                var query = @"select s.SeniorID, s.Nachname, s.Vorname, s1.VNummer1, s1.geschlecht, s1.Geburtsdatum
FROM tblSenior s
LEFT JOIN tblSenior1 s1 on s.SeniorID = s1.SeniorID
WHERE s.SeniorId = @seniorId";

                using (var command = new SqlCommand(query, connection))
                {
                    int seniorId = 0;
                    // If Extension is not numeric, TryParse leaves seniorId at 0 and the query
                    // looks up id 0.
                    int.TryParse(id.Extension, out seniorId);
                    command.Parameters.Add(new SqlParameter("@seniorId", SqlDbType.Int) { Value = seniorId });

                    using (var reader = await command.ExecuteReaderAsync())
                    {
                        if (reader.Read() == false)
                        {
                            _logger?.LogWarning($"Failed to read SeniorId '{id.Extension}'");
                            return null;
                        }

                        // The as casts turn DBNull into null: strings fall back to empty, a
                        // missing birthdate stays null, and a missing id becomes "0".
                        return new PatientInfo()
                        {
                            Id = (reader["SeniorID"] as int? ?? 0).ToString(),
                            FamilyName = (reader["Nachname"] as string) ?? String.Empty,
                            GivenName = (reader["Vorname"] as string) ?? String.Empty,
                            BirthdateAsDateTime = reader["Geburtsdatum"] is DateTime ? (DateTime)reader["Geburtsdatum"] : null,
                            GenderText = (reader["geschlecht"] as string) ?? String.Empty,
                            SocialSecurityNumber = (reader["VNummer1"] as string) ?? String.Empty
                        };
                    }
                }
            }
        }
    }
}
