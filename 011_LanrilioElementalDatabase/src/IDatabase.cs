using System;
using System.Threading.Tasks;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Materials;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Elemental.Generalized.Data;

namespace Lanrilio.Elemental.Database
{
	/// <summary>
	/// Defines a database and how to query it.
	/// </summary>
	public interface IDatabase : Generalized.IReadingsSource
    {
        /* EXISTS */
        /// <summary>
        /// Checks if a given device exists in the database.
        /// </summary>
        /// <remarks>
        /// If the database is a readonly file this will normally return null.
        /// </remarks>
        /// <param name="device">The device to check.</param>
        /// <returns>True if the device data was found, otherwise false.</returns>
        Task<bool?> Exists(Device device);
        /// <summary>
        /// Checks if the given query exists in the database.
        /// </summary>
        /// <remarks>
        /// If the database is a readonly file this will normally return null.
        /// </remarks>
        Task<bool?> Exists(IQueryReading queryReading);
        /// <summary>
        /// Checks if the given reading already exists in the database.
        /// </summary>
        /// <remarks>
        /// If the database is a readonly file this will normally return null.
        /// </remarks>
        /// <param name="reading">The readings to check.</param>
        /// <returns>True if successful otherwise false.</returns>
        Task<bool?> Exists(Reading reading);
        /// <summary>
        /// Checks if the given data entry already exists in the database.
        /// </summary>
        /// <remarks>
        /// If the database is a readonly file this will normally return null.
        /// </remarks>
        /// <param name="dataEntryCompare">The data entry comparison to check.</param>
        /// <returns>True if successful otherwise false.</returns>
        Task<bool?> Exists(DataEntryCompare<DataEntryId> dataEntryCompare);
        /// <summary>
        /// Checks if the given factory material library exists.
        /// </summary>
        /// <remarks>
        /// If the database is a readonly file this will normally return null.
        /// </remarks>
        /// <param name="materialLibraryName">The name of the material library to check for.</param>
        /// <returns>True if the factory material library exists otherwise false.</returns>
        Task<bool?> ExistsFactoryMaterialLibrary(string materialLibraryName);

        /* GET */
        Task<Device[]> Get(Devices condition);
        /// <summary>
        /// Returns every reading that matches the condition in one array; large sets can use
        /// GetProgressive instead.
        /// </summary>
        Task<Reading[]> Get(Readings condition);
        /// <summary>
        /// Loads one reading by its database row id rather than by device data.
        /// </summary>
        Task<Reading> GetReading(long storageId);
        /// <summary>
        /// The guid identifies this progressive load, so the caller can follow or tell apart loads
        /// running at once.
        /// </summary>
        Task<ProgressiveLoader<Reading>> GetProgressive(Readings condition, Guid id);
        Task<MaterialLibrary> GetFactoryMaterialLibrary(string materialLibraryName);
        /// <summary>
        /// Reads only the version of a stored library, without loading its data.
        /// </summary>
        Task<Version> GetFactoryMaterialLibraryVersion(string materialLibraryName);
        Task<MaterialLibrary[]> GetFactoryMaterialLibraries();
        Task<NamedStorableHolder[]> GetUserSettings();
        Task<string[]> GetAllUserDataIds();
        Task<string[]> GetAllUsers();

        /* STORE */
        Task<bool> Store(Device device);
        /// <summary>
        /// Store adds a new record, and Update changes a record that already exists; a caller may
        /// use the matching Exists check to choose between them.
        /// </summary>
        Task<bool> Store(Reading reading);
        Task<bool> Store(NamedStorableHolder namedStorableHolder);
        Task<bool> Store(MaterialLibrary materialLibrary);
        
        /* UPDATE */
        Task<bool> Update(Device device);
        /// <summary>
        /// Update changes an existing reading and reports whether it succeeded through the returned
        /// flag.
        /// </summary>
        Task<bool> Update(Reading reading);
        Task<bool> Update(NamedStorableHolder namedStorableHolder);
        Task<bool> Update(MaterialLibrary materialLibrary);

        /* UPDATE SYNC */
        Task<bool> UpdateSync(Device device);

        /* DELETE */
        Task<bool> Delete(Device device);
        /// <summary>
        /// Deleting a reading also removes its results, data, additional data and user data,
        /// through the cascade set in the model.
        /// </summary>
        Task<bool> Delete(Reading reading);
        Task<bool> Delete(NamedStorableHolder settings);
        /// <summary>
        /// Factory libraries are removed by name, since the name is their key.
        /// </summary>
        Task<bool> DeleteFactoryMaterialLibrary(string materialLibraryName);
    }
}
