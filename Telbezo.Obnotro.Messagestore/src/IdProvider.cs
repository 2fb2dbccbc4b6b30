/*
 * Resolves the integer database ids for a message's type, sending application, facility, user and
 * patient, inserting a row when none exists yet. Each lookup is a DataAccess triple of cache key,
 * load delegate and create delegate, and Apply runs a list of them in order. Apply reads the
 * shared IdCache first, then queries the database, and caches any non-zero result. Ids still zero
 * after that pass are created under a process-wide async lock. The DataContext is created lazily
 * and reused for every query and insert of this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Telbezo.Obnotro;
using Telbezo.Obnotro.Messages;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Messagestore
{
    public class IdProvider
    {
        /// <summary>
        /// Shared id cache; keys are a one-letter kind prefix (t, a, f, u, p) followed by
        /// identifying text, values are database ids.
        /// </summary>
        private readonly IdCache cache;

        private readonly Func<DataContext> contextFactory;

        private readonly ILogger<IdProvider> logger;

        /// <summary>
        /// Null until Context is first read, so the factory runs at most once per instance.
        /// </summary>
        private DataContext? _context;

        public IdProvider(IdCache cache, Func<DataContext> contextFactory, ILogger<IdProvider> logger)
        {
            this.cache = cache;
            this.contextFactory = contextFactory;
            this.logger = logger;
        }
        private DataContext Context
        {
            get
            {
                if (_context is null)
                {
                    _context = contextFactory();
                }

                return _context;
            }
        }

        /// <summary>
        /// Static, so inserts are serialized across every IdProvider instance in the process; cache
        /// hits and plain lookups never take it.
        /// </summary>
        private readonly static AsyncLock _lock = new();

        /// <summary>
        /// Resolves or creates only the message type id; session is passed as null because these
        /// delegates read only the message. Apply returns a one-element list here, so
        /// SingleOrDefault yields that element.
        /// </summary>
        public async Task<int> GetMessageTypeId(ICQMessage message)
        {
            DataAccess typeLogic = new DataAccess(
                (i, m) => $"t{m.GetType().Name}",
                (i,m) => GetTypeId(m),
                (i,m) => CreateTypeId(m));

            List<int> ids = await Apply(new[] { typeLogic }, null, message);

            return ids.SingleOrDefault();
        }

        public async Task<(int, int, int)> GetIds(SessionInfo session)
        {
            // The null-conditional chain also makes a null session fail here with
            // ArgumentException rather than a NullReferenceException.
            if (session?.SendingApplication?.Oid is null || session.SendingApplication.Oid.Length == 0)
            {
                throw new ArgumentException("Application Oid must be set");
            }

            if (session?.SendingFacility?.Oid is null || session.SendingFacility.Oid.Length == 0)
            {
                throw new ArgumentException("Facility Oid must be set");
            }

            DataAccess[] logic = 
                [
                    new DataAccess(
                        (i, m) => $"a{i.SendingApplication.Oid}",
                        (i,m) => GetApplicationId(i.SendingApplication),
                        (i,m) => CreateApplicationId(i.SendingApplication)),
                    new DataAccess(
                        (i, m) => $"f{i.SendingFacility.Oid}",
                        (i,m) => GetFacilityId(i.SendingFacility),
                        (i, m) => CreateFacilityId(i.SendingFacility)),
                    new DataAccess(
                        (i, m) => $"u{i.User.Id}",
                        (i,m) => GetUserId(i.User),
                        (i,m) => CreateUserId(i.User)),
                ];

            // Tuple positions follow the array order above: application, facility, user.
            List<int> ids = await Apply(logic, session, null);

            return (ids[0], ids[1], ids[2]);
        }

        /// <summary>
        /// Returns (type, application, facility, user, patient), in the order of the logic array
        /// below.
        /// </summary>
        public async Task<(int, int, int, int, int)> GetIds(SessionInfo session, ICQMessage message)
        {
            if (message?.PatientId is null || message.PatientId.Length == 0)
            {
                throw new ArgumentException("PatientId must be set");
            }

            if (session?.SendingApplication?.Oid is null || session.SendingApplication.Oid.Length == 0)
            {
                throw new ArgumentException("Application Oid must be set");
            }

            if (session?.SendingFacility?.Oid is null || session.SendingFacility.Oid.Length == 0)
            {
                throw new ArgumentException("Facility Oid must be set");
            }

            // A patient is identified by the message's PatientId together with the sending
            // application's Oid, so the same patient number sent by two applications maps to two
            // separate rows.
            var patient = new Id() { Extension = message.PatientId ?? string.Empty, Oid = session.SendingApplication.Oid };

            // The cache key for the patient entry joins application Oid and PatientId with '|'; it
            // must stay consistent with the patient Id built above.
            DataAccess[] logic = 
                [
                    new DataAccess(
                        (i, m) => $"t{m.GetType().Name}",
                        (i,m) => GetTypeId(m),
                        (i,m) => CreateTypeId(m)),
                    new DataAccess(
                        (i, m) => $"a{i.SendingApplication.Oid}",
                        (i,m) => GetApplicationId(i.SendingApplication),
                        (i,m) => CreateApplicationId(i.SendingApplication)),
                    new DataAccess(
                        (i, m) => $"f{i.SendingFacility.Oid}",
                        (i,m) => GetFacilityId(i.SendingFacility),
                        (i, m) => CreateFacilityId(i.SendingFacility)),
                    new DataAccess(
                        (i, m) => $"u{i.User.Id}",
                        (i,m) => GetUserId(i.User),
                        (i,m) => CreateUserId(i.User)),
                    new DataAccess(
                        (i, m) => $"p{i.SendingApplication.Oid}|{m.PatientId}",
                        (i,m) => GetPatientId(patient),
                        (i,m) => CreatePatientId(patient)),
                ];

            List<int> ids = await Apply(logic, session, message);

            return (ids[0], ids[1], ids[2], ids[3], ids[4]);
        }
        /// <summary>
        /// Returns one id per DataAccess, in the order of logic. Example: cache holds a and f, user
        /// is absent from the database; after the first loop ids is [5, 9, 0], and only the user is
        /// then created under the lock.
        /// </summary>
        private async Task<List<int>> Apply(DataAccess[] logic, SessionInfo? info, ICQMessage? message)
        {
            List<int> ids = new();
            foreach (DataAccess da in logic)
            {
                // A zero from Load means no matching row; it is kept as a placeholder so the
                // second pass knows which entries to create.
                int id = FromCache(da, info, message, out int cachedId) ? cachedId : await Load(da, info, message);
                
                ids.Add(id);
            }

            // The lock is taken only when some id is missing, so the common case of all existing
            // entries runs without contention.
            if (ids.Where(x => x == 0).Any())
            {
                using (await _lock.LockAsync())
                {
                    for (int i = 0; i < ids.Count; i++)
                    {
                        if (ids[i] == 0)
                        {
                            // The cache is checked again because another caller may have created
                            // and cached the same entry while this one waited for the lock.
                            if (FromCache(logic[i], info, message, out int cachedId))
                            {
                                ids[i] = cachedId;
                            }
                            else
                            {
                                ids[i] = await logic[i].CreateNew(info, message);
                                // A zero result is not cached, so a later call will look it up or
                                // try to create it again.
                                if (ids[i] != 0)
                                {
                                    this.cache.Set(logic[i].GetCacheKey(info, message), ids[i]);
                                }
                            }
                        }
                    }
                }
            }
            // An entry can still be zero here if CreateNew returned zero.
            return ids;
        }

        private bool FromCache(DataAccess da, SessionInfo? info, ICQMessage? message, out int value)
        {
            return cache.TryGet(da.GetCacheKey(info, message), out value);
        }

        /// <summary>
        /// Only non-zero ids are cached, so a missing entry is never remembered as zero and Apply
        /// can keep using zero to detect it.
        /// </summary>
        private async Task<int> Load(DataAccess da, SessionInfo? info, ICQMessage? message)
        {
            int id = await da.Load(info, message);

            if (id != 0)
            {
                this.cache.Set(da.GetCacheKey(info, message), id);
            }

            return id;
        }

        /// <summary>
        /// Matches on both Extension and Oid; SingleOrDefaultAsync yields 0 when no row matches,
        /// which Apply treats as missing, and throws if more than one row matches.
        /// </summary>
        private Task<int> GetPatientId(Id patientId)
        {
            logger?.LogDebug("GetPatientId");
            return this.Context.Patients
                .Where(x => x.Extension == patientId.Extension && x.Oid == patientId.Oid)
                .Select(x => x.Id)
                .SingleOrDefaultAsync();
        }
        /// <summary>
        /// The new row's Id is read only after SaveChangesAsync completes, since that is where the
        /// insert is sent to the database.
        /// </summary>
        private async Task<int> CreatePatientId(Id patientId)
        {
            logger?.LogDebug("CreatePatientId");
            var newEntry = new Patient() { Extension = patientId.Extension, Oid = patientId.Oid };
            this.Context.Patients.Add(newEntry);
            await this.Context.SaveChangesAsync();
            return newEntry.Id;
        }
        /// <summary>
        /// All four fields must match, so a user whose name or role differs from the stored row is
        /// not found and gets a new row.
        /// </summary>
        private Task<int> GetUserId(UserInfo user)
        {
            logger?.LogDebug("GetUserId");
            return this.Context.Users
                .Where(x => x.UserId == user.Id 
                         && x.FamilyName == user.FamilyName 
                         && x.GivenName == user.GivenName 
                         && x.Role == user.Role)
                .Select(x => x.Id)
                .SingleOrDefaultAsync();

        }
        private async Task<int> CreateUserId(UserInfo user)
        {
            logger?.LogDebug("CreateUserId");
            var newEntry = new User() 
            { 
                UserId = user.Id,
                FamilyName = user.FamilyName,
                GivenName = user.GivenName,
                Role = user.Role
            };
            this.Context.Users.Add(newEntry);
            await this.Context.SaveChangesAsync();
            return newEntry.Id;
        }
        /// <summary>
        /// Matches on the type's full name, while the cache key built in the callers uses the short
        /// name.
        /// </summary>
        private Task<int> GetTypeId(ICQMessage message)
        {
            logger?.LogDebug("GetTypeId");
            return this.Context.Types
                .Where(x => x.Type == message.GetType().FullName)
                .Select(x => x.Id)
                .SingleOrDefaultAsync();
        }
        private async Task<int> CreateTypeId(ICQMessage message)
        {
            logger?.LogDebug("CreateTypeId");
            var type = message.GetType().FullName;

            var newEntry = new MessageType() { Type = type };
            this.Context.Types.Add(newEntry);
            await this.Context.SaveChangesAsync();
            return newEntry.Id;
        }

        /// <summary>
        /// Matches on both Name and Oid, so the same Oid with a different name is treated as a
        /// different application.
        /// </summary>
        private Task<int> GetApplicationId(Realm realm)
        {
            return this.Context.Applications
                .Where(x => x.Name == realm.Name && x.Oid == realm.Oid)
                .Select(x => x.Id)
                .SingleOrDefaultAsync();
        }
        private async Task<int> CreateApplicationId(Realm realm)
        {
            logger?.LogDebug("CreateApplicationId");
            var newEntry = new Application() { Name = realm.Name, Oid = realm.Oid };
            this.Context.Applications.Add(newEntry);
            await this.Context.SaveChangesAsync();
            return newEntry.Id;
        }
        /// <summary>
        /// Same Name-and-Oid matching as for applications, against the Facilities set.
        /// </summary>
        private Task<int> GetFacilityId(Realm realm)
        {
            return this.Context.Facilities
                .Where(x => x.Name == realm.Name && x.Oid == realm.Oid)
                .Select(x => x.Id)
                .SingleOrDefaultAsync();
        }
        private async Task<int> CreateFacilityId(Realm realm)
        {
            logger?.LogDebug("CreateFacilityId");
            var newEntry = new Facility() { Name = realm.Name, Oid = realm.Oid };
            this.Context.Facilities.Add(newEntry);
            await this.Context.SaveChangesAsync();
            return newEntry.Id;
        }

        /// <summary>
        /// Holds the three delegates that describe one id lookup. Each delegate receives the
        /// session and message that Apply was given, either of which can be null depending on the
        /// public caller.
        /// </summary>
        private class DataAccess
        {
            public DataAccess(
                Func<SessionInfo?, ICQMessage?, string> getCacheKey,
                Func<SessionInfo?, ICQMessage?, Task<int>> load,
                Func<SessionInfo?, ICQMessage?, Task<int>> createNew)
            {
                GetCacheKey = getCacheKey;
                Load = load;
                CreateNew = createNew;
            }

            /// <summary>
            /// Must yield the same key for the same entity both when Apply reads the cache and when
            /// it stores a newly created id.
            /// </summary>
            public Func<SessionInfo?, ICQMessage?, string> GetCacheKey { get; }
            public Func<SessionInfo?, ICQMessage?, Task<int>> Load { get; }
            public Func<SessionInfo?, ICQMessage?, Task<int>> CreateNew { get; }
        }
    }
}
