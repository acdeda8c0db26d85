using System;
using System.Threading.Tasks;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Materials;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using NLog;

namespace Lanrilio.Elemental.Database
{
    /// <summary>
    /// Database backed by an Entity Framework SQL context.
    /// </summary>
    public class SqlDatabase : EntityFrameworkDatabase<SqlDatabase.SqlDatabaseContext>
    {
        /// <summary>
        /// Rolling logger for this class.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Sql Database options.
        /// </summary>
        private readonly DbContextOptions<SqlDatabaseContext> options;
        /// <summary>
        /// Determine whether the specified device exists in repository.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>
        ///   <c>true</c> if the specified device exists; otherwise, <c>false</c>.
        /// </returns>
        public override Task<bool?> Exists(Device device)
        {
            // The result is a nullable bool, so callers must treat null as a third outcome
            // distinct from false rather than as "not found".
            return exists(device);
        }

        /// <summary>
        /// Query whether the specified queryReading exists in repository.
        /// </summary>
        /// <param name="queryReading">The query reading.</param>
        /// <returns>
        ///   <c>true</c> if the specified queryReading is exists; otherwise, <c>false</c>.
        /// </returns>
        public override Task<bool?> Exists(IQueryReading queryReading)
        {
            // This overload takes a query reading, not a stored reading, and forwards it to its
            // own base helper.
            return exists(queryReading);
        }

        /// <summary>
        /// Determines whether the specified reading exists.
        /// </summary>
        /// <param name="reading">The reading.</param>
        /// <returns>
        ///   <c>true</c> if the specified reading exists; otherwise, <c>false</c>.
        /// </returns>
        public override Task<bool?> Exists(Reading reading)
        {
            return exists(reading);
        }

        /// <summary>
        /// Determines whether the specified data entry compare exists.
        /// </summary>
        /// <param name="dataEntryCompare">The data entry compare.</param>
        /// <returns>
        ///   <c>true</c> if the specified data entry compare exists; otherwise, <c>false</c>.
        /// </returns>
        public override Task<bool?> Exists(DataEntryCompare<DataEntryId> dataEntryCompare)
        {
            // This forwards the comparison object as is. How entries are matched is decided by the
            // base helper.
            return exists(dataEntryCompare);
        }

        /// <summary>
        /// Determines whether or not the specified library is a factory material library
        /// </summary>
        /// <param name="materialLibraryName">The material library name.</param>
        /// <returns>
        ///   <c>true</c> if the specified material library name exists; otherwise, <c>false</c>.
        /// </returns>
        public override Task<bool?> ExistsFactoryMaterialLibrary(string materialLibraryName)
        {
            // The lookup is by library name only, and it is limited to factory material libraries.
            return existsFactoryMaterialLibrary(materialLibraryName);
        }

        /// <summary>
        /// Gets the specified devices based on condition.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <returns></returns>
        public override Task<Device[]> Get(Devices condition)
        {
            return get(condition);
        }

        /// <summary>
        /// Gets the specified readings based on condition.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <returns></returns>
        public override Task<Reading[]> Get(Readings condition)
        {
            return get(condition);
        }

        /// <summary>
        /// Gets the specified reading.
        /// </summary>
        /// <param name="storageId">The storage identifier.</param>
        /// <returns></returns>
        public override Task<Reading> GetReading(long storageId)
        {
            return getReading(storageId);
        }

        /// <summary>
        /// Gets the progressive.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        public override Task<ProgressiveLoader<Reading>> GetProgressive(Readings condition, Guid id)
        {
            // Both the condition and the id are passed through unchanged. The base helper decides
            // how the id relates to the loader it returns.
            return getProgressive(condition, id);
        }

        /// <summary>
        /// Gets the factory material library.
        /// </summary>
        /// <param name="materialLibraryName">The material library name.</param>
        /// <returns></returns>
        public override Task<MaterialLibrary> GetFactoryMaterialLibrary(string materialLibraryName)
        {
            return getFactoryMaterialLibrary(materialLibraryName);
        }

        /// <summary>
        /// Gets the factory material library version.
        /// </summary>
        /// <param name="materialLibraryName">The material library name.</param>
        /// <returns></returns>
        public override Task<Version> GetFactoryMaterialLibraryVersion(string materialLibraryName)
        {
            return getFactoryMaterialLibraryVersion(materialLibraryName);
        }

        /// <summary>
        /// Gets the factory material libraries.
        /// </summary>
        /// <returns></returns>
        public override Task<MaterialLibrary[]> GetFactoryMaterialLibraries()
        {
            // This forwards to a helper named differently from the public method. Renaming one
            // side does not rename the other.
            return getAllFactoryMaterialLibraries();
        }

        /// <summary>
        /// Gets the user settings.
        /// </summary>
        /// <returns></returns>
        public override Task<NamedStorableHolder[]> GetUserSettings()
        {
            return getUserSettings();
        }

        /// <summary>
        /// Gets all user data ids.
        /// </summary>
        /// <returns></returns>
        public override Task<string[]> GetAllUserDataIds()
        {
            return getAllUserDataIds();
        }

        /// <summary>
        /// Gets all users.
        /// </summary>
        /// <returns></returns>
        public override Task<string[]> GetAllUsers()
        {
            return getAllUsers();
        }

        /// <summary>
        /// Inserts the specified device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns></returns>
        public override Task<bool> Store(Device device)
        {
            // Store always goes through insert and never through update. Callers that need to
            // overwrite an existing device must call Update instead.
            return insert(device);
        }

        /// <summary>
        /// Inserts the specified reading.
        /// </summary>
        /// <param name="reading">The reading.</param>
        /// <returns></returns>
        public override Task<bool> Store(Reading reading)
        {
            return insert(reading);
        }

        /// <summary>
        /// Inserts the specified user setting.
        /// </summary>
        /// <param name="namedStorableHolder">UserSetting instance.</param>
        /// <returns></returns>
        public override Task<bool> Store(NamedStorableHolder namedStorableHolder)
        {
            // User settings are stored as NamedStorableHolder instances, the same type returned by
            // GetUserSettings.
            return insert(namedStorableHolder);
        }

        /// <summary>
        /// Inserts the specified material library.
        /// </summary>
        /// <param name="materialLibrary">The material library.</param>
        /// <returns></returns>
        public override Task<bool> Store(MaterialLibrary materialLibrary)
        {
            return insert(materialLibrary);
        }

        /// <summary>
        /// Updates the specified device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns></returns>
        public override Task<bool> Update(Device device)
        {
            return update(device);
        }

        /// <summary>
        /// Updates the specified reading.
        /// </summary>
        /// <param name="reading">The reading.</param>
        /// <returns></returns>
        public override Task<bool> Update(Reading reading)
        {
            return update(reading);
        }

        /// <summary>
        /// Updates the specified user setting.
        /// </summary>
        /// <param name="namedStorableHolder">UserSetting instance.</param>
        /// <returns></returns>
        public override Task<bool> Update(NamedStorableHolder namedStorableHolder)
        {
            return update(namedStorableHolder);
        }

        /// <summary>
        /// Updates the specified material library.
        /// </summary>
        /// <param name="materialLibrary">The material library.</param>
        /// <returns></returns>
        public override Task<bool> Update(MaterialLibrary materialLibrary)
        {
            return update(materialLibrary);
        }

        /// <summary>
        /// Updates the synchronize.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns></returns>
        public override Task<bool> UpdateSync(Device device)
        {
            // UpdateSync uses its own helper, separate from Update. Changes to one path are not
            // picked up by the other.
            return updateSync(device);
        }

        /// <summary>
        /// Deletes the specified device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns></returns>
        public override Task<bool> Delete(Device device)
        {
            return delete(device);
        }

        /// <summary>
        /// Deletes the specified reading.
        /// </summary>
        /// <param name="reading">The reading.</param>
        /// <returns></returns>
        public override Task<bool> Delete(Reading reading)
        {
            return delete(reading);
        }

        /// <summary>
        /// Define a UserSetting to delete.
        /// </summary>
        /// <param name="settings">UserSetting instance.</param>
        /// <returns></returns>
        public override Task<bool> Delete(NamedStorableHolder settings)
        {
            return delete(settings);
        }

        /// <summary>
        /// Deletes the specified factory material library.
        /// </summary>
        /// <param name="materialLibraryName">The material library name.</param>
        /// <returns></returns>
        public override Task<bool> DeleteFactoryMaterialLibrary(string materialLibraryName)
        {
            // Deletion of factory libraries is keyed by name, unlike the other Delete overloads,
            // which take the whole object.
            return deleteFactoryMaterialLibrary(materialLibraryName);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlDatabase"/> class.
        /// </summary>
        public SqlDatabase()
        { }

        /// <summary>
        /// Device Database EF Context.
        /// </summary>
        public class SqlDatabaseContext : EntityFrameworkDatabaseContext
        {
            /// <summary>
            /// The options go straight to the base context, so whatever provider the caller
            /// configured (for example the design-time factory) is the one the context uses.
            /// </summary>
            public SqlDatabaseContext(DbContextOptions options) : base(options)
            { }

            /// <summary>
            /// Configures the context.
            /// </summary>
            /// <param name="optionsBuilder"></param>
            protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
            {
                // Calling the base keeps any configuration applied by
                // EntityFrameworkDatabaseContext. Leaving this call out would silently drop it for
                // the SQL context.
                base.OnConfiguring(optionsBuilder);
            }
        }
        /// <summary>
        /// Support design-time operations of the SQL database context.
        /// </summary>
        public class DesignTimeSqlDatabaseContextFactory : IDesignTimeDbContextFactory<SqlDatabaseContext>
        {
            /// <summary>
            /// Design-time schema tooling calls this factory instead of the runtime constructor, so
            /// the context can be built without the application's own configuration. The args from
            /// the tooling are not used.
            /// </summary>
            public SqlDatabaseContext CreateDbContext(string[] args)
            {
                var optionsBuilder = new DbContextOptionsBuilder<SqlDatabaseContext>();
                // This selects the SQL Server provider, so schema tooling produces SQL
                // Server-specific output. Changing the provider here changes what the tooling
                // generates.
                optionsBuilder.UseSqlServer("");
                // The options are built here rather than taken from SqlDatabase, so the
                // design-time context never shares settings with a runtime instance.
                return new SqlDatabaseContext(optionsBuilder.Options);
            }
        }
    }
}
