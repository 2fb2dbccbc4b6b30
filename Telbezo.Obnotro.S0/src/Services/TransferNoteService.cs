/*
 * Loads, caches and renders nurse transfer notes for the current patient. The session and patient
 * come from CQClient. The session's sending facility selects both the connection string and the
 * organization that the SQL provider is built with. Saving only writes the note into the memory
 * cache under the patient id. Loading returns that cached note, with its author refreshed from the
 * database, before it falls back to the database.
 */
using Microsoft.Extensions.Caching.Memory;
using OneOf;
using Telbezo.Obnotro.Cda;
using Telbezo.Obnotro.Cda.Model;
using Telbezo.Obnotro.Cda.DataProvider;
using System.Xml.XPath;
using Microsoft.Extensions.Configuration;
using Telbezo.Obnotro.Xslt;

namespace Telbezo.Obnotro.S0.Services;

public class TransferNoteService
{
    private CQClient _cqClient;
    private Td45ConnectionStringProvider _connectionStringProvider;
    private IConfiguration _configuration;
    private Stylesheets _stylesheets;
    private IMemoryCache _memoryCache;

    #region ctor & DI

    public TransferNoteService(CQClient cqClient, Td45ConnectionStringProvider connectionStringProvider, IConfiguration configuration, Stylesheets stylesheets, IMemoryCache memoryCache)
    {
        _cqClient = cqClient;
        _connectionStringProvider = connectionStringProvider;
        _configuration = configuration;
        _stylesheets = stylesheets;
        _memoryCache = memoryCache;
    }
    #endregion

    /// <summary>
    /// Session and patient errors are returned as they are. A non-numeric user id or patient id
    /// throws instead of producing an ErrorResponse.
    /// </summary>
    public async Task<OneOf<NurseTransferNote, ErrorResponse>> GetNurseTransferNoteAsync(string id, bool fromCache = true)
    {
        var sResult = await _cqClient.GetSessionInfo();
        if (sResult.IsT1)
            return sResult.AsT1;
        var piResult = await _cqClient.GetPatientInfo();
        if (piResult.IsT1)
            return piResult.AsT1;

        var tenantOid = sResult.AsT0.SendingFacility.Oid;
        var connectionString = _connectionStringProvider.Get(sResult.AsT0.SendingFacility);

        var settingsProvider = new SettingsProvider(_configuration);
        var organization = settingsProvider.GetOrganization(tenantOid);

        var nurseTransferNoteProvider = new NurseTransferNoteSqlProvider(organization, connectionString);
        // int.Parse throws FormatException for a non-numeric user id, even when a cached note
        // exists.
        var pflegerId = int.Parse(sResult.AsT0.User.Id);

        if (int.TryParse(piResult.AsT0.Id, out var patientId))
        {
            if (fromCache)
            {
                // The cache is used only when fromCache is true and the patient id is numeric.
                if (_memoryCache.TryGetTransferNote(patientId, out NurseTransferNote? note) && note != null)
                {
                    // wir benötigen den aktuellen Rollen Code des Pflegers
                    var author = await nurseTransferNoteProvider.ReadAuthor(pflegerId);
                    // If the author is not found, the cached note is ignored and the note is
                    // reloaded from the database.
                    if (author != null)
                    {
                        // When the author is unchanged, the cached role code is kept. A different
                        // author replaces the note's author with the current database record.
                        if (note.Author.AuthorId == author.AuthorId)
                            author = author with { RoleCode = note.Author.RoleCode };
                        note = note with { Author = author };

                        return note;
                    }
                }
            }
        }

        // Reached on a cache miss or a non-numeric id; in the latter case this parse throws.
        patientId = int.Parse(piResult.AsT0.Id);
        var nurseTransferNote = await nurseTransferNoteProvider.Get(patientId, pflegerId);
        if (nurseTransferNote != null)
            return nurseTransferNote;
        return new ErrorResponse { Text = "unbekannter Fehler beim Laden der NurseTransferNote" };
    }

    public async Task<OneOf<bool, ErrorResponse>> SaveNurseTransferNoteAsync(NurseTransferNote note)
    {
        var piResult = await _cqClient.GetPatientInfo();
        if (piResult.IsT1)
            return piResult.AsT1;

        // Nothing is persisted beyond the memory cache, so the note exists only as long as the
        // cache entry does.
        if (int.TryParse(piResult.AsT0.Id, out var id))
        {
            _memoryCache.SetTransferNote(id, note);
            return true;
        }
        return new ErrorResponse { Text = "unbekannter Fehler beim Speichern der NurseTransferNote" };
    }

    /// <summary>
    /// Returns true on success; exceptions from the CDA build or the transform propagate. The cache
    /// key is the GUID's default hyphenated string form.
    /// </summary>
    public OneOf<bool, ErrorResponse> CreateHtml(NurseTransferNote note, Guid documentTempId)
    {
        var builder = new NurseTransferNoteCdaBuilder();
        var xml = builder.Build(note);
        using (StringReader reader = new StringReader(xml))
        {
            XPathDocument content = new XPathDocument(reader);
            var html = _stylesheets.Transform(content);
            _memoryCache.SetDocument($"{documentTempId}", System.Text.Encoding.UTF8.GetBytes(html));
            return true;
        }
    }
}
