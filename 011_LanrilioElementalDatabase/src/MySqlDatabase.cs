using System;
using System.Threading.Tasks;
using Lanrilio.Elemental.Materials;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using Microsoft.EntityFrameworkCore.Infrastructure;
using NLog;

namespace Lanrilio.Elemental.Database
{
    /// <summary>
    /// MySQL database provider.
    /// </summary>
    public class MySqlDatabase : EntityFrameworkDatabase<MySqlDatabase.MySqlDatabaseContext>
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        private readonly DbContextOptions<MySqlDatabaseContext> options;

        /// <summary>
        /// Connect to a MySQL database.
        /// </summary>
        /// <param name="server"></param>
        /// <param name="database"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        public MySqlDatabase(string server, string database, string user, string password)
        {
            var optionsBuilder = new DbContextOptionsBuilder<MySqlDatabaseContext>();

            // The connection string is built by plain concatenation. A ';' or '=' inside any
            // argument changes the parsed keys.
            optionsBuilder.UseMySQL("server=" + server + ";database=" + database + ";user=" + user + ";password=" + password);

            options = optionsBuilder.Options;

            // This context is used only for migration and seeding during construction, and it is
            // disposed afterwards.
            this.database = new MySqlDatabaseContext(options);
            // In case a migration is to be performed, it will take place at this point
            // This will update or create the database version.
            // Creates and seeds the database, otherwise
            this.database.Database.Migrate();

            // The async seed is waited on synchronously, so the constructor blocks until seeding
            // completes, and any exception propagates out of the constructor.
            seedOrUpdateInitialData().GetAwaiter().GetResult();

            this.database.Dispose();
        }

        /// <summary>
        /// The concrete context type that the base provider and the design-time factory work with.
        /// </summary>
        public class MySqlDatabaseContext : EntityFrameworkDatabaseContext
        {
            public MySqlDatabaseContext(DbContextOptions options)
                : base(options)
            {
            }

            protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
            {
                base.OnConfiguring(optionsBuilder);
            }
        }

        /// <summary>
        /// Database context provider for dotnet ef command.
        /// </summary>
        public class DesignTimeSqlDatabaseContextFactory : IDesignTimeDbContextFactory<MySqlDatabaseContext>
        {
            /// <summary>
            /// Used only by the dotnet ef tooling. With an empty connection string, migrations can
            /// be generated, but no database can be reached.
            /// </summary>
            public MySqlDatabaseContext CreateDbContext(string[] args)
            {
                var optionsBuilder = new DbContextOptionsBuilder<MySqlDatabaseContext>();

                optionsBuilder.UseMySQL("");

                return new MySqlDatabaseContext(optionsBuilder.Options);
            }
        }

        #region IDatabase

        /// <summary>
        /// Check whether a device <paramref name="device"/> exists.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public override Task<bool?> Exists(Generalized.Device device)
        {
            return exists(device);
        }

        /// <summary>
        /// Check whether a readings <paramref name="queryReading"/> exists.
        /// </summary>
        /// <param name="queryReading"></param>
        /// <returns></returns>
        public override Task<bool?> Exists(Generalized.IQueryReading queryReading)
        {
            return exists(queryReading);
        }

        /// <summary>
        /// Check whether a data entry matching <paramref name="dataEntryCompare"/> exists.
        /// </summary>
        /// <param name="dataEntryCompare"></param>
        /// <returns></returns>
        public override Task<bool?> Exists(Generalized.Condition.DataEntryCompare<Generalized.Data.DataEntryId> dataEntryCompare)
        {
            return exists(dataEntryCompare);
        }

        /// <summary>
        /// Check whether a reading <paramref name="reading"/> exists.
        /// </summary>
        /// <param name="reading"></param>
        /// <returns></returns>
        public override Task<bool?> Exists(Generalized.Reading reading)
        {
            return exists(reading);
        }

        /// <summary>
        /// Check whether a factory material library with name <paramref name="materialLibraryName"/> exists.
        /// </summary>
        /// <param name="materialLibraryName"></param>
        /// <returns></returns>
        public override Task<bool?> ExistsFactoryMaterialLibrary(string materialLibraryName)
        {
            return existsFactoryMaterialLibrary(materialLibraryName);
        }

        /// <summary>
        /// Get devices matching the conditions <paramref name="condition"/>.
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override Task<Generalized.Device[]> Get(Generalized.Condition.Devices condition)
        {
            return get(condition);
        }

        /// <summary>
        /// Get readings matching the conditions <paramref name="condition"/>.
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override Task<Generalized.Reading[]> Get(Generalized.Condition.Readings condition)
        {
            return get(condition);
        }

        /// <summary>
        /// Get a reading with storage ID <paramref name="storageId"/>.
        /// </summary>
        /// <param name="storageId"></param>
        /// <returns></returns>
        public override Task<Generalized.Reading> GetReading(long storageId)
        {
            return getReading(storageId);
        }

        /// <summary>
        /// Get readings progressively based on conditions <paramref name="condition"/>.
        /// Results will be reported via the progressive loader object with ID <paramref name="id"/>.
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public override Task<ProgressiveLoader<Generalized.Reading>> GetProgressive(Generalized.Condition.Readings condition, Guid id)
        {
            return getProgressive(condition, id);
        }

        /// <summary>
        /// Get a factory material library with name <paramref name="materialLibraryName"/>.
        /// </summary>
        /// <param name="materialLibraryName"></param>
        /// <returns></returns>
        public override Task<MaterialLibrary> GetFactoryMaterialLibrary(string materialLibraryName)
        {
            return getFactoryMaterialLibrary(materialLibraryName);
        }

        /// <summary>
        /// Get the version of a factory material library with name <paramref name="materialLibraryName"/>.
        /// </summary>
        /// <param name="materialLibraryName"></param>
        /// <returns></returns>
        public override Task<Version> GetFactoryMaterialLibraryVersion(string materialLibraryName)
        {
            return getFactoryMaterialLibraryVersion(materialLibraryName);
        }

        /// <summary>
        /// Get user settings.
        /// </summary>
        /// <returns></returns>
        public override Task<NamedStorableHolder[]> GetUserSettings()
        {
            return getUserSettings();
        }

        /// <summary>
        /// Get all factory material libraries.
        /// </summary>
        /// <returns></returns>
        public override Task<MaterialLibrary[]> GetFactoryMaterialLibraries()
        {
            // Returns every stored factory library. Each entry is deserialized from its stored
            // bytes.
            return getAllFactoryMaterialLibraries();
        }

        /// <summary>
        /// Get all user IDs from existing user data.
        /// </summary>
        /// <returns></returns>
        public override Task<string[]> GetAllUserDataIds()
        {
            return getAllUserDataIds();
        }

        /// <summary>
        /// Get all users from existing user data.
        /// </summary>
        /// <returns></returns>
        public override Task<string[]> GetAllUsers()
        {
            return getAllUsers();
        }

        /// <summary>
        /// Store device <paramref name="device"/>.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public override Task<bool> Store(Generalized.Device device)
        {
            // These Store overloads insert new rows, while the Update overloads below change
            // existing rows.
            return insert(device);
        }

        /// <summary>
        /// Store reading <paramref name="reading"/>.
        /// </summary>
        /// <param name="reading"></param>
        /// <returns></returns>
        public override Task<bool> Store(Generalized.Reading reading)
        {
            return insert(reading);
        }

        /// <summary>
        /// Store user settings <paramref name="namedStorableHolder"/>.
        /// </summary>
        /// <param name="namedStorableHolder"></param>
        /// <returns></returns>
        public override Task<bool> Store(NamedStorableHolder namedStorableHolder)
        {
            return insert(namedStorableHolder);
        }

        /// <summary>
        /// Store material library <paramref name="materialLibrary"/>.
        /// </summary>
        /// <param name="materialLibrary"></param>
        /// <returns></returns>
        public override Task<bool> Store(MaterialLibrary materialLibrary)
        {
            return insert(materialLibrary);
        }

        /// <summary>
        /// Update device <paramref name="device"/>.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public override Task<bool> Update(Generalized.Device device)
        {
            return update(device);
        }

        /// <summary>
        /// Update reading <paramref name="reading"/>.
        /// </summary>
        /// <param name="reading"></param>
        /// <returns></returns>
        public override Task<bool> Update(Generalized.Reading reading)
        {
            return update(reading);
        }

        /// <summary>
        /// Update user settings <paramref name="namedStorableHolder"/>.
        /// </summary>
        /// <param name="namedStorableHolder"></param>
        /// <returns></returns>
        public override Task<bool> Update(NamedStorableHolder namedStorableHolder)
        {
            return update(namedStorableHolder);
        }

        /// <summary>
        /// Update material library <paramref name="materialLibrary"/>.
        /// </summary>
        /// <param name="materialLibrary"></param>
        /// <returns></returns>
        public override Task<bool> Update(MaterialLibrary materialLibrary)
        {
            return update(materialLibrary);
        }

        /// <summary>
        /// Update with unique synchronization ID device <paramref name="device"/>.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public override Task<bool> UpdateSync(Generalized.Device device)
        {
            // Matches the device by its synchronization ID, in contrast to Update, which uses the
            // storage ID.
            return updateSync(device);
        }

        /// <summary>
        /// Delete device <paramref name="device"/>.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public override Task<bool> Delete(Generalized.Device device)
        {
            return delete(device);
        }

        /// <summary>
        /// Delete reading <paramref name="reading"/>.
        /// </summary>
        /// <param name="reading"></param>
        /// <returns></returns>
        public override Task<bool> Delete(Generalized.Reading reading)
        {
            return delete(reading);
        }

        /// <summary>
        /// Delete user settings <paramref name="settings"/>.
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public override Task<bool> Delete(NamedStorableHolder settings)
        {
            return delete(settings);
        }

        /// <summary>
        /// Delete factory material library with name <paramref name="materialLibraryName"/>.
        /// </summary>
        /// <param name="materialLibraryName"></param>
        /// <returns></returns>
        public override Task<bool> DeleteFactoryMaterialLibrary(string materialLibraryName)
        {
            return deleteFactoryMaterialLibrary(materialLibraryName);
        }

        #endregion
    }
}
