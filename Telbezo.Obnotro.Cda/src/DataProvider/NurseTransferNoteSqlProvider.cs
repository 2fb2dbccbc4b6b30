/*
 * Builds a NurseTransferNote for one resident from a SQL Server database through Dapper. Get reads
 * the author, then the patient, then the care section, each in its own connection, and returns
 * null as soon as author or patient is missing. The patient gains admission dates and four
 * related-person roles through successive record with-copies. The section sorts form entries into
 * topic fields by regex on the control name, then adds nursing diagnoses. The organization and
 * connection string given to the constructor are the only state shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Dapper;
using Microsoft.Data.SqlClient;
using Telbezo.Obnotro.Cda.Model;

namespace Telbezo.Obnotro.Cda.DataProvider
{
    public class NurseTransferNoteSqlProvider : INurseTransferNoteDataProvider
    {
        /// <summary>
        /// Passed unchanged into every note this provider builds.
        /// </summary>
        private readonly Organization organization;

        /// <summary>
        /// Each of the three Read methods creates a fresh SqlConnection from this string and
        /// disposes it when the method ends.
        /// </summary>
        private readonly string connectionString;

        public NurseTransferNoteSqlProvider(Organization organization, string connectionstring)
        {
            this.organization = organization;
            connectionString = connectionstring;
        }

        public async Task<NurseTransferNote?> Get(int seniorId, int pflegerId)
        {
            // A new GUID is drawn per call, so two notes for the same resident never share a
            // document id; the timestamp is local time.
            var document = new Document(Guid.NewGuid().ToString(), "1", DateTime.Now);
            // The author is checked first, so a missing author means no patient or section queries
            // run at all.
            Author author = await ReadAuthor(pflegerId);
            if (author == null)
            {
                return null;
            }
            Patient patient = await ReadPatient(seniorId);
            if (patient == null)
            {
                return null;
            }
            Section section = await ReadSection(seniorId);
            // The slot between author and section is passed as null; section is never null because
            // ReadSection starts from Section.Empty.
            return new NurseTransferNote(document, organization, patient, author, null, section);
        }

        public async Task<Author?> ReadAuthor(int pflegerId)
        {
            using SqlConnection connection = new SqlConnection(connectionString);
            // Column aliases map the three columns onto Author properties by name;
            // QueryFirstOrDefaultAsync yields null when no row has this PflegerID.
            string sql = "SELECT p.PflegerGUID AS AuthorId, \r\n    p.Vorname AS GivenName, p.Nachname AS FamilyName\r\nFROM tblPfleger p WHERE p.PflegerID = @PflegerId;";
            return await connection.QueryFirstOrDefaultAsync<Author>(sql, new
            {
                PflegerId = pflegerId
            });
        }

        private async Task<Patient?> ReadPatient(int seniorId)
        {
            using SqlConnection connection = new SqlConnection(connectionString);
            // The LEFT JOIN keeps a senior without a tblSenior1 row, leaving the birth fields
            // null. Style 112 (yyyymmdd) through varchar(8) drops the time of day from the birth
            // date. Geschlecht is reduced by prefix to 'm', 'w' or an empty string.
            string sql = "SELECT s.SeniorGUID AS PatientId, \r\n    s.Vorname AS GivenName, s.Nachname AS FamilyName,\r\n\ts1.VNummer1 AS Svnr, s1.GeburtsName AS BirthName, \r\n    s1.GeburtsOrt AS BirthCity, \r\n\tconvert(smalldatetime,convert(varchar(8),s1.Geburtsdatum,112),112) AS BirthTime,\r\n\tCASE WHEN s1.Geschlecht LIKE 'm%' THEN 'm' WHEN s1.Geschlecht LIKE 'w%' THEN 'w' ELSE '' END AS Gender\r\nFROM tblSenior s\r\nLEFT JOIN tblSenior1 s1 ON s.SeniorID = s1.SeniorID\r\nWHERE s.SeniorID = @SeniorId;";
            Patient patient = await connection.QueryFirstOrDefaultAsync<Patient>(sql, new
            {
                SeniorId = seniorId
            });
            // Enrichment runs only when the base row exists; a null patient is returned as is.
            if (patient != null)
            {
                patient = await AddAdmission(connection, seniorId, patient);
                // GetParticipant never returns null, so Address and Telecom can be read directly;
                // they stay null when no related person matched.
                Participant homeAddress = await GetParticipant(connection, seniorId, "%Adresse%");
                patient = patient with
                {
                    HomeAddress = homeAddress.Address,
                    Telecom = homeAddress.Telecom
                };
                // Patterns are tried in this order and the first with any hit wins, so a Vormund
                // is used only when no Erwachsenenvertret or Sachwalter entry exists.
                Participant guardian = await GetParticipant(connection, seniorId, "%Erwachsenenvertret%", "%Sachwalter%", "%Vormund%");
                patient = patient with
                {
                    ParticipantGuardian = guardian
                };
                // These patterns have no leading %, so only Beziehung values starting with the
                // word match; [aä] accepts both spellings.
                Participant hausarzt = await GetParticipant(connection, seniorId, "Bezugs[aä]rzt%", "Haus[aä]rzt%");
                patient = patient with
                {
                    ParticipantHausarzt = hausarzt
                };
                Participant vertrauensperson = await GetParticipant(connection, seniorId, "%Vertrauen%");
                patient = patient with
                {
                    ParticipantVertrauensperson = vertrauensperson
                };
            }
            return patient;
        }

        private async Task<Section> ReadSection(int seniorId)
        {
            using SqlConnection connection = new SqlConnection(connectionString);
            // Only entries valid today and whose ctlName names a form classified as
            // Zusammenfassung are read. GROUP BY collapses identical name and value pairs. The
            // second column prefixes the text with the control name, so appended lines read "Name:
            // text".
            string sql = "SELECT s2.ctlName, s2.ctlName + ': ' + s2.WertText FROM tblSenior2 s2\r\nWHERE s2.SeniorID = @SeniorId\r\nAND GETDATE() BETWEEN s2.vonDatum and s2.bisDatum\r\nAND EXISTS (select * from tblSenior2Formular sf\r\nwhere exists (select * from tblStandardFormularKlassifizierung fk0 where fk0.SFormularID = sf.SFormularID\r\n\tand fk0.Klassifizierung like '%Zusammenfassung%')\r\n\tand sf.Name = s2.ctlName)\r\nGROUP BY s2.ctlName, s2.WertText --Group, weil es manchmal falsche Doppeleinträge gibt;";
            List<(string Ctl, string Value)> allCtlContents = (await connection.QueryAsync<(string, string)>(sql, new
            {
                SeniorId = seniorId
            })).ToList();
            Section section = Section.Empty;
            // Order matters: each entry goes to the first pattern that matches anywhere in its
            // control name, ignoring case. For example "Mundhygiene Hautpflege" lands in
            // KoerperpflegeKleiden, not Hautzustand, and "Sturzrisiko" lands in Mobilitaet. The
            // regexes are rebuilt with Compiled on every call.
            var ctlMapping = new List<(Func<Section, string, Section> Map, string Pattern)>
            {
                ((Section s, string val) => s with
                {
                    Risiken = AppendValue(s.Risiken, val)
                }, "(Allergie|sicherheit)"),
                ((Section s, string val) => s with
                {
                    Mobilitaet = AppendValue(s.Mobilitaet, val)
                }, "(mobil|sturz|bettlägrig|lagerung)"),
                ((Section s, string val) => s with
                {
                    KoerperpflegeKleiden = AppendValue(s.KoerperpflegeKleiden, val)
                }, "(waschen|wäsche|kleiden|duschen|zahnprothese|mundhygiene|intimtoilette|vollbad)"),
                ((Section s, string val) => s with
                {
                    Ernaehrung = AppendValue(s.Ernaehrung, val)
                }, "(essen|trink|flüssig|sonde|schonkost|breikost|schlucken|körpergröße|körpergewicht|bmi|besteck|übergewicht|untergewicht)"),
                ((Section s, string val) => s with
                {
                    Ausscheidung = AppendValue(s.Ausscheidung, val)
                }, "(ausscheid|harn|stuhl|inkontin|katheter|Dk-Ch|Ek-Ch|toilettentraining|WC-Benützung)"),
                ((Section s, string val) => s with
                {
                    Hautzustand = AppendValue(s.Hautzustand, val)
                }, "(haut)"),
                ((Section s, string val) => s with
                {
                    Atmung = AppendValue(s.Atmung, val)
                }, "(atmung|atmen)"),
                ((Section s, string val) => s with
                {
                    Schlafen = AppendValue(s.Schlafen, val)
                }, "(schlaf|tag-nacht)"),
                ((Section s, string val) => s with
                {
                    Schmerz = AppendValue(s.Schmerz, val)
                }, "(schmerz)"),
                ((Section s, string val) => s with
                {
                    OrientierungBewusstseinslage = AppendValue(s.OrientierungBewusstseinslage, val)
                }, "(orientier|bewusstsein|wahrnehmung)"),
                ((Section s, string val) => s with
                {
                    SozialeUmstaendeUndVerhalten = AppendValue(s.SozialeUmstaendeUndVerhalten, val)
                }, "(sozial|beschäftigt|rückzug|besitz)"),
                ((Section s, string val) => s with
                {
                    Kommunikation = AppendValue(s.Kommunikation, val)
                }, "(hören|sehen|kommuni|sehhilfe|hörapp)"),
                ((Section s, string val) => s with
                {
                    RollenwahrnehmungSinnfindung = AppendValue(s.RollenwahrnehmungSinnfindung, val)
                }, "(rolle|sinn|krankensalbung|konfession|humor)"),
                ((Section s, string val) => s with
                {
                    Vitalparameter = AppendValue(s.Vitalparameter, val)
                }, "(blutdruck|puls|temperatur|blutzucker)"),
                ((Section s, string val) => s with
                {
                    PflegerelevInfoMedBeh = AppendValue(s.PflegerelevInfoMedBeh, val)
                }, "(diabetes|insulin)"),
                ((Section s, string val) => s with
                {
                    Medikamentenverabreichung = AppendValue(s.Medikamentenverabreichung, val)
                }, "(medikation|medikament)")
            }.Select(m => (new Regex(m.Pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled), m.Map)).ToList();
            // Each entry is folded into the section through with-copies, so appends to the same
            // field accumulate in query order.
            foreach ((string Ctl, string Value) ctl in allCtlContents)
            {
                (Regex Regex, Func<Section, string, Section> Map) mapping = ctlMapping.FirstOrDefault(((Regex Regex, Func<Section, string, Section> Map) m) => m.Regex.IsMatch(ctl.Ctl));
                // FirstOrDefault on a list of value tuples yields a default tuple with a null
                // Regex when nothing matched, which is how the no-match case is detected.
                if (mapping.Regex != null)
                {
                    section = mapping.Map(section, ctl.Value);
                }
                else
                {
                    // Entries whose control name fits no pattern are collected in Anmerkungen.
                    section = section with
                    {
                        Anmerkungen = AppendValue(section.Anmerkungen, ctl.Value)
                    };
                }
            }
            // The diagnoses query reuses this method's connection.
            return await AddPflegediagnosenSection(connection, seniorId, section);
        }

        private static async Task<Section> AddPflegediagnosenSection(SqlConnection connection, int seniorId, Section section)
        {
            // Two branches read NANDA and POP diagnoses. Each keeps only diagnoses with Status bit
            // 1 set and an Ordner classification naming that code system, and takes the code from
            // the Taxonomie II or PopCode row. The outer GROUP BY removes duplicate rows, and
            // ordering by CodeSystem puts NANDA entries before POP.
            string sql = "SELECT * FROM (\r\n\tSELECT d.DiagnoseID AS Id, sdk.Klassifizierung AS Code, 'NANDA' AS CodeSystem, sd.Stichwort, d.letzteÄnderung AS LetzteAenderung\r\n\tFROM tblDiagnose d\r\n\tINNER JOIN tblStandardDiagnose sd ON d.SDiagnoseID = sd.SDiagnoseID\r\n\tINNER JOIN tblStandardDiagnoseKlassifizierung sdk ON d.SDiagnoseID = sdk.SDiagnoseID\r\n\tWHERE d.Status & 1 = 1 AND d.SeniorID = @SeniorId\r\n\tAND EXISTS (SELECT * FROM tblStandardDiagnoseKlassifizierung k0 WHERE k0.SDiagnoseID = d.SDiagnoseID \r\n\t\tAND k0.Bezeichnung like 'Ordner' AND k0.Klassifizierung like '%nanda%')\r\n\tAND sdk.Bezeichnung like 'Taxonomie II'\r\n\tUNION ALL\r\n\tSELECT d.DiagnoseID AS Id, sdk.Klassifizierung AS Code, 'POP' AS CodeSystem, sd.Stichwort, d.letzteÄnderung AS LetzteAenderung\r\n\tFROM tblDiagnose d\r\n\tINNER JOIN tblStandardDiagnose sd ON d.SDiagnoseID = sd.SDiagnoseID\r\n\tINNER JOIN tblStandardDiagnoseKlassifizierung sdk ON d.SDiagnoseID = sdk.SDiagnoseID\r\n\tWHERE d.Status & 1 = 1 AND d.SeniorID = @SeniorId\r\n\tAND EXISTS (SELECT * FROM tblStandardDiagnoseKlassifizierung k0 WHERE k0.SDiagnoseID = d.SDiagnoseID \r\n\t\tAND k0.Bezeichnung like 'Ordner' AND k0.Klassifizierung like '%pop%')\r\n\tAND sdk.Bezeichnung like 'PopCode'\r\n) q \r\nGROUP BY q.Id, q.Code, q.CodeSystem, q.Stichwort, q.LetzteAenderung\r\nORDER BY q.CodeSystem, q.Stichwort;";
            IEnumerable<Pflegediagnose> pflegediagnosenRows = await connection.QueryAsync<Pflegediagnose>(sql, new
            {
                SeniorId = seniorId
            });
            // With no rows the section is returned unchanged, so Pflegediagnosen keeps whatever
            // Section.Empty holds.
            if (pflegediagnosenRows == null || !pflegediagnosenRows.Any())
            {
                return section;
            }
            section = section with
            {
                Pflegediagnosen = pflegediagnosenRows.ToArray()
            };
            return section;
        }

        private static async Task<Patient?> AddAdmission(SqlConnection connection, int seniorId, Patient patient)
        {
            // For each booking Nummer the inner query spans the earliest vonDatum to the latest
            // bisDatum, over bookings with Status bit 1 set in rooms with imaginaer = 0. The
            // ordering puts a stay covering today first, otherwise the one ending latest; only
            // that first row is used.
            string sql = "SELECT sb.vonDatum, sb.bisDatum\r\nFROM (SELECT MIN(vonDatum) AS vonDatum, MAX(bisDatum) AS bisDatum FROM tblSeniorBelegung sb0 \r\n\tINNER JOIN tblZimmer z0 ON z0.Zimmer = sb0.Zimmer AND z0.imaginaer = 0 \r\n\tWHERE sb0.Status & 1 = 1 AND sb0.SeniorID = @SeniorId\r\n\tGROUP BY sb0.Nummer) AS sb\r\nORDER BY CASE WHEN GETDATE() BETWEEN sb.vonDatum AND sb.bisDatum THEN 1 ELSE 0 END DESC, bisDatum DESC;";
            dynamic result = await connection.QueryFirstOrDefaultAsync(sql, new
            {
                SeniorId = seniorId
            });
            if (result != null)
            {
                // With no booking row the patient is returned without admission dates.
                patient = patient with { AdmissionFrom = result.vonDatum };
                // A bisDatum in year 2077 or later leaves AdmissionTo null; any earlier date is
                // copied.
                patient = patient with { AdmissionTo = ((((DateTime)result.bisDatum).Year < 2077) ? result.bisDatum : null) };
            }
            return patient;
        }

        private static async Task<Participant> GetParticipant(SqlConnection connection, int seniorId, params string[] beziehungFilter)
        {
            // Starts empty and is returned as is when no filter matches, so callers always receive
            // an instance.
            Participant participant = new Participant();
            int[] bPersonen = Array.Empty<int>();
            // Stops at the first filter with hits; later filters are not queried.
            foreach (string filter in beziehungFilter)
            {
                bPersonen = await GetBPersonen(connection, seniorId, filter);
                if (bPersonen.Any())
                {
                    break;
                }
            }
            if (bPersonen.Any())
            {
                // Addresses are fetched for every matched person, but only the first row returned
                // is kept; the query has no ORDER BY.
                IEnumerable<Address> addresses = await GetAddresses(connection, bPersonen);
                if (addresses.Any())
                {
                    Address firstAddress = addresses.First();
                    participant = participant with
                    {
                        Address = firstAddress
                    };
                }
                // Contact details come only from the first matched person id.
                Telecom? telecom = await GetTelecom(connection, bPersonen.First());
                if (telecom != null)
                {
                    participant = participant with
                    {
                        Telecom = telecom
                    };
                }
            }
            return participant;
        }

        private static async Task<int[]> GetBPersonen(SqlConnection connection, int seniorId, string beziehungFilter)
        {
            // The filter goes through LIKE, so the caller's % and [ ] wildcards apply.
            string sql = "SELECT BPersonID FROM tblSeniorBezugspersonen sb\r\nWHERE sb.SeniorID = @SeniorId AND sb.Beziehung like @BeziehungFilter;";
            return (await connection.QueryAsync<int>(sql, new
            {
                SeniorId = seniorId,
                BeziehungFilter = beziehungFilter
            }))?.ToArray() ?? Array.Empty<int>();
        }

        private static async Task<IEnumerable<Address>> GetAddresses(SqlConnection connection, int[] bPersonIds)
        {
            // Dapper expands IN @BPersonIds into one parameter per array element.
            string sql = "SELECT Titel AS Prefix, \r\n    Vorname AS GivenName, Nachname AS FamilyName, \r\n    Anschrift AS StreetAddressLine, Postleitzahl AS PostalCode, \r\n    Ort AS City, Land AS Country\r\nFROM tblBezugspersonen WHERE BPersonID IN @BPersonIds";
            return await connection.QueryAsync<Address>(sql, new
            {
                BPersonIds = bPersonIds
            });
        }

        private static async Task<Telecom?> GetTelecom(SqlConnection connection, int bPersonId)
        {
            string sql = "SELECT Bezeichnung, Kontakt FROM tblBezugspersonKontakt WHERE BPersonID = @BPersonId;";
            IEnumerable<(string Bezeichnung, string Kontakt)> rows = await connection.QueryAsync<(string, string)>(sql, new
            {
                BPersonId = bPersonId
            });
            if (rows == null)
            {
                return null;
            }
            // Contacts whose Bezeichnung contains "geheim" in any case are dropped before sorting.
            // The label tests below are independent, so a label such as "Tel. mobil" puts the same
            // contact into both Tels and Mobiles.
            IEnumerable<(string Bezeichnung, string Kontakt)> validContacts = rows.Where(x => !x.Bezeichnung.Contains("geheim", StringComparison.OrdinalIgnoreCase));
            Telecom telecom = new Telecom();
            // Each run of characters other than digits, '-', '.', '(', ')' and '+' becomes one
            // '-', then a leading "00" becomes '+'. For example "0043 1 234" becomes "0043-1-234"
            // and then "+43-1-234".
            telecom.Tels = (from x in validContacts.Where(x => x.Bezeichnung.Contains("tel", StringComparison.OrdinalIgnoreCase))
                            select Regex.Replace(Regex.Replace(x.Kontakt, "[^0-9-.()+]+", "-"), "^00", "+")).ToArray();
            telecom.Mobiles = (from x in validContacts.Where(x => x.Bezeichnung.Contains("mobil", StringComparison.OrdinalIgnoreCase) || x.Bezeichnung.Contains("handy", StringComparison.OrdinalIgnoreCase))
                               select Regex.Replace(Regex.Replace(x.Kontakt, "[^0-9-.()+]+", "-"), "^00", "+")).ToArray();
            telecom.Faxs = (from x in validContacts.Where(x => x.Bezeichnung.Contains("fax", StringComparison.OrdinalIgnoreCase))
                            select Regex.Replace(Regex.Replace(x.Kontakt, "[^0-9-.()+]+", "-"), "^00", "+")).ToArray();
            // Mail addresses are kept exactly as stored, without the number rewriting.
            telecom.Mails = (from x in validContacts.Where(x => x.Bezeichnung.Contains("mail", StringComparison.OrdinalIgnoreCase))
                             select x.Kontakt).ToArray();
            // Null is returned when all four lists are empty, so the participant's Telecom stays
            // unset.
            if (telecom.Tels.Any() || telecom.Mobiles.Any() || telecom.Faxs.Any() || telecom.Mails.Any())
            {
                return telecom;
            }
            return null;
        }

        /// <summary>
        /// Joins field text across entries; for example appending "B" to "A" gives "A", a newline,
        /// then "B", while a null or empty current yields just "B".
        /// </summary>
        private static string AppendValue(string? current, string value)
        {
            if (!string.IsNullOrEmpty(current))
            {
                return current + Environment.NewLine + value;
            }
            return value;
        }
    }
}
