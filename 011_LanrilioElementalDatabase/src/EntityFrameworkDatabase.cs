using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Materials;
using Microsoft.EntityFrameworkCore;
using NLog;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Lanrilio.Extentions;
using Condition = Lanrilio.Elemental.Generalized.Condition;

namespace Lanrilio.Elemental.Database {
    /// <summary>
    /// Base class for database backends that use entity framework.
    /// Therefore <see cref="T"/> is a enity framework database context.
    /// </summary>
    public abstract partial class EntityFrameworkDatabase<T> : IDatabase, IReadingsSource where T : EntityFrameworkDatabaseContext {

        /// <summary>
        /// Reference to the database context.
        /// </summary>
        protected T database;


        #region Abstract methods

        /// <summary>
        /// Tests if a device is in the database.
        /// Checks if there is a database device from the given device form the database backend.
        /// Checks only if the serial number and device type match and ignore all other properties.
        /// </summary>
        /// <param name="device">device that must be identified in the database</param>
        /// <returns>Returns null if something went wrong while querying or true or false.</returns>
        public abstract Task<bool?> Exists(Device device);

        /// <summary>
        /// Tests if a query reading is in the database.
        /// Checks if there is a database reading from the given query reading in the database backend.
        /// Match serial number, device type, number and time stamp
        /// </summary>
        /// <param name="queryReading">query reading to be identified</param>
        /// <returns>Returns null if something went wrong while querying or true or false.</returns>
        public abstract Task<bool?> Exists(IQueryReading queryReading);

        /// <summary>
        /// Tests if a data entry compare matches any data entry in the database.
        /// </summary>
        /// <param name="dataEntryCompare">data entry compare to be identified</param>
        /// <returns>Returns null if something went wrong while querying or true or false.</returns>
        public abstract Task<bool?> Exists(DataEntryCompare<DataEntryId> dataEntryCompare);

        /// <summary>
        /// Tests if a reading is in the database.
        /// Checks if there is a database reading from the given reading in the database backend.
        /// Checks if serial number, device type, number and timestamp match.
        /// This is from a user stand point semantic same as its a quiery reading but it has different implications 
        /// and is stored in a different database table.
        /// The reason for that is that we want a strict separation between imports and user data that they can not interfere.
        /// Another reason is the different content of the readings and backups of user data should be able to be done completly independently.
        /// </summary>
        /// <param name="reading">reading to be identified</param>
        /// <returns>Returns null if something went wrong while querying or true or false.</returns>
        public abstract Task<bool?> Exists(Reading reading);

        /// <summary>
        /// Test if a factory material library name exists in the database.
        /// </summary>
        /// <param name="materialLibraryName">material library name to test if exists</param>
        /// <returns></returns>
        public abstract Task<bool?> ExistsFactoryMaterialLibrary(string materialLibraryName);


        /// <summary>
        /// Returns all database devices matching the given condition.
        /// </summary>
        /// <param name="condition">condition to apply</param>
        /// <returns>device matching the condition or null</returns>
        public abstract Task<Device[]> Get(Condition.Devices condition);

        /// <summary>
        /// Returns all reading matching the given condition.
        /// </summary>
        /// <param name="condition">condition to apply</param>
        /// <returns>reading matching the condition or null</returns>
        public abstract Task<Reading[]> Get(Condition.Readings condition);

        /// <summary>
        /// Returns the reading from the backend for a specified reading and based on the storage id.
        /// The storage id is different then the device and reading id.
        /// This method is only used inside the backend for story and update purpeses.
        /// </summary>
        /// <param name="storageId">storage id for reading</param>
        /// <returns>reading or null if an error occured</returns>
        public abstract Task<Reading> GetReading(long storageId);

        /// <summary>
        /// Get reading matching given condition and id as a progressive loader.
        /// </summary>
        /// <param name="condition">condition to apply</param>
        /// <param name="id">progressive loading id</param>
        /// <returns>progressive loader with reading or null</returns>
        public abstract Task<ProgressiveLoader<Reading>> GetProgressive(Condition.Readings condition, Guid id);

        /// <summary>
        /// Gets a factory material library from the database.
        /// </summary>
        /// <param name="materialLibraryName">name of the factory material library to be found</param>
        /// <returns>material library with name or null</returns>
        public abstract Task<MaterialLibrary> GetFactoryMaterialLibrary(string materialLibraryName);

        /// <summary>
        /// Gets the factory material library version given its name.
        /// </summary>
        /// <param name="materialLibraryName">name of the factory material libary to identify its version</param>
        /// <returns>version of factory material libary or null if the material library does not exist in the database</returns>
        public abstract Task<Version> GetFactoryMaterialLibraryVersion(string materialLibraryName);

        /// <summary>
        /// Gets all factory material library present in the database.
        /// </summary>
        /// <returns></returns>
        public abstract Task<MaterialLibrary[]> GetFactoryMaterialLibraries();

        /// <summary>
        /// Gets all user settings/
        /// </summary>
        /// <returns>user settings or null</returns>
        public abstract Task<NamedStorableHolder[]> GetUserSettings();

        /// <summary>
        /// Gets an array of all user data ids found at least one time.
        /// </summary>
        /// <returns>array of all data ids found or null in case of an error</returns>
        public abstract Task<string[]> GetAllUserDataIds();

        /// <summary>
        /// Gets an array of all users found at least one in user data.
        /// </summary>
        /// <returns>array of all users or null in case of an error</returns>
        public abstract Task<string[]> GetAllUsers();


        /// <summary>
        /// Stores a device to the database.
        /// </summary>
        /// <param name="device">device to be stored</param>
        /// <returns>true on success or false on failure</returns>
        public abstract Task<bool> Store(Device device);

        /// <summary>
        /// Stores a reading to the database.
        /// </summary>
        /// <param name="reading">reading to be stored</param>
        /// <returns>true on success or false on failure</returns>
        public abstract Task<bool> Store(Reading reading);

        /// <summary>
        /// Stores user settings to the database.
        /// </summary>
        /// <param name="namedStorableHolder">user settings to store</param>
        /// <returns>true on success or false on failure</returns>
        public abstract Task<bool> Store(NamedStorableHolder namedStorableHolder);

        /// <summary>
        /// Stores a factory material library to the database.
        /// </summary>
        /// <param name="materialLibrary">material library to be stored</param>
        /// <returns>true on success or false on failure</returns>
        public abstract Task<bool> Store(MaterialLibrary materialLibrary);


        /// <summary>
        /// Updates device in the database.
        /// </summary>
        /// <param name="device">device to be updated</param>
        /// <returns>true if on success or false on failure</returns>
        public abstract Task<bool> Update(Device device);

        /// <summary>
        /// Updates reading in the database. 
        /// </summary>
        /// <param name="reading">reading to be updated</param>
        /// <returns>true if on success or false on failure</returns>
        public abstract Task<bool> Update(Reading reading);

        /// <summary>
        /// Updates user settings in the database. 
        /// </summary>
        /// <param name="namedStorableHolder">user settings to be updated</param>
        /// <returns>true if on success or false on failure</returns>
        public abstract Task<bool> Update(NamedStorableHolder namedStorableHolder);

        /// <summary>
        /// Updates factory material library in database.
        /// </summary>
        /// <param name="materialLibrary">material library to be updated</param>
        /// <returns>true on success or false on failure</returns>
        public abstract Task<bool> Update(MaterialLibrary materialLibrary);

        /// <summary>
        /// Updates only if backend and storage are "async", that it is networked. 
        /// </summary>
        /// <param name="device">device to update</param>
        /// <returns>true on success or false on failure</returns>
        public abstract Task<bool> UpdateSync(Device device);


        /// <summary>
        /// Deletes the device from the database including all its readings and user data.
        /// </summary>
        /// <param name="device">device to be deleted</param>
        /// <returns>true if the device is deleted from the database or if it is not present anyway</returns>
        public abstract Task<bool> Delete(Device device);

        /// <summary>
        /// Deletes the reading from the database including all its user data.
        /// </summary>
        /// <param name="reading">reading to be deleted</param>
        /// <returns>true if the reading is deleted from the database or if it is not present anyway</returns>
        public abstract Task<bool> Delete(Reading reading);

        /// <summary>
        /// Deletes user settings from the database.
        /// </summary>
        /// <param name="settings">user settings to be deleted</param>
        /// <returns>true if the setting are deleted from the database or if it is not present anyway</returns>
        public abstract Task<bool> Delete(NamedStorableHolder settings);

        /// <summary>
        /// Deletes factory material library from database.
        /// </summary>
        /// <param name="materialLibraryName">material library name to identyfy material library to be deleted</param>
        /// <returns>true if the factory material library is deleted from the database or if it is not present anyway</returns>
        public abstract Task<bool> DeleteFactoryMaterialLibrary(string materialLibraryName);
        #endregion

        #region Protected methods
        /// <summary>
        /// To be called in initialize to seed in or update with new data files.
        /// </summary>
        /// <returns>void</returns>
        protected async Task seedOrUpdateInitialData() {
            // Any failure while reading the embedded resource, deserializing it or talking to the
            // database is only logged. Seeding never throws to the caller, so startup continues
            // without the factory alloy library.
            try {
                // Sedd or update factory material library alloy.
                MaterialLibrary factoryMaterialLibraryAlloy;
                // The alloy library ships as embedded resource bytes. It is read through a
                // MemoryStream that is disposed right after deserialization, because the library
                // object does not need the stream afterwards.
                using (var stream = new MemoryStream(Properties.Resources.factoryMaterialLibraryAlloy)) {
                    factoryMaterialLibraryAlloy = MaterialLibrary.FromSerializedData(stream);
                }
                // This returns a three-state answer. False means insert, true means compare
                // versions, and null means the existence query itself failed. In the null case the
                // library is neither inserted nor updated, so the database is left as it is.
                bool? exits = await existsFactoryMaterialLibrary(factoryMaterialLibraryAlloy?.Name);
                if (exits == false) // no factory pamaterial library, then insert
                    await insert(factoryMaterialLibraryAlloy);
                else if (exits == true) { // already presetn in db, update only if sugest material librart versiob is grear them present version
                    // The stored version is compared with the shipped one. An update happens only
                    // when the stored version is strictly lower. An equal version is left
                    // untouched, and so is a stored version that is higher than the shipped one.
                    var dbVersion = await getFactoryMaterialLibraryVersion(factoryMaterialLibraryAlloy?.Name);
                    if (dbVersion < factoryMaterialLibraryAlloy?.Version)
                        await update(factoryMaterialLibraryAlloy);
                } else
                    logger.Error("Unable to determine if factoy alloy material library is in database.");
            } catch (Exception e) {
                logger.Error(e, "Unable to seed ur update factoy alloy material library.");
            }
        }

        /// <summary>
        /// Inserts device and all its data and marks it accordingly. 
        /// </summary>
        /// <param name="device">device to be inserted</param>
        /// <returns>true if out of sync or false</returns>
        protected async Task<bool> insert(Device device) {
            try {
                // Exists returns null when the query fails, so "!= false" blocks the insert both
                // when the device is already present and when its presence is unknown. Only a
                // confirmed false goes on to insert.
                if (await this.exists(device) != false)
                    return false;
                DatabaseDevice databaseDevice = new DatabaseDevice(device);
                database.DatabaseDevice.Add(databaseDevice);
                // The database assigns the device and data row ids during SaveChangesAsync.
                // Storage ids can therefore be copied back to the device and its data entries only
                // after the save.
                await database.SaveChangesAsync();
                device.SetStorage(databaseDevice.Id);
                foreach (DataEntry dataEntry in device.Data) {
                    // Each data entry is matched to its saved row by DataId. First throws if no
                    // row matches. That exception lands in the catch below and the method returns
                    // false, even though the device row has already been committed.
                    long dataStorageId = (from dd in databaseDevice.DeviceData
                                          where dd.DataId == dataEntry.Id
                                          select dd.Id).First();
                    dataEntry.SetStorage(dataStorageId);
                }
                return true;
            } catch (Exception e) {
                logger.Error(e, "Error inserting device.");
            }
            return false;
        }

        /// <summary>
        /// Insert reading with all its data.
        /// </summary>
        /// <param name="reading">reading to be inserted</param>
        /// <returns>true if out of sync or false</returns>
        protected async Task<bool> insert(Reading reading) {
            // This check and the device lookup run outside the try block, so exceptions they raise
            // reach the caller instead of being logged. A null result (unknown) also stops the
            // insert, just as true does.
            if (await this.exists(reading) != false)
                return false;
            Device device = await get(reading.SerialNumber, reading.DeviceType);
            // A reading can only be stored against a device that is already in the database. If
            // the device is missing, the insert is refused.
            if (device == null)
            return false;

            try {
                DatabaseReading databaseReading = new DatabaseReading(device, reading);
                database.DatabaseReading.Add(databaseReading);
                await database.SaveChangesAsync();
                // The reading and its data ids exist only after SaveChangesAsync. All storage ids
                // are written back afterwards, first for the measured data and then for the user
                // data.
                reading.SetStorage(databaseReading.Id);
                foreach (DataEntry dataEntry in reading.Data) {
                    long dataStorageId = (from rd in databaseReading.Data
                                          where rd.DataId == dataEntry.Id
                                          select rd.Id).First();
                    dataEntry.SetStorage(dataStorageId);
                }
                foreach (UserDataEntry<string> userDataEntry in reading.UserData) {
                    // User data rows are matched by name against the entry id. If two user data
                    // entries share an id, First always picks the same row for both of them.
                    long userDataStorageId = (from ud in databaseReading.UserData
                                              where ud.Name.Equals(userDataEntry.Id)
                                              select ud.Id).First();
                    userDataEntry.SetStorage(userDataStorageId);
                }
                return true;
            } catch (Exception e) {
                logger.Error(e, "Error inserting reading.");
            }
            return false;
        }

        /// <summary>
        /// Inserts user settings into data base.
        /// </summary>
        /// <param name="namedStorableHolder"></param>
        /// <returns>true if out of sync or false</returns>
        protected async Task<bool> insert(NamedStorableHolder namedStorableHolder) {
            try {
                // A non-null storage id means these settings have already been stored. They are
                // not inserted a second time.
                if (namedStorableHolder.StorageId != null)
                    return false;
                DatabaseUserSettings databaseUserSetting = new DatabaseUserSettings(namedStorableHolder);
                database.DatabaseUserSettings.Add(databaseUserSetting);
                await database.SaveChangesAsync();
                namedStorableHolder.SetStorage(databaseUserSetting.Id);
                return true;
            } catch (Exception e) {
                logger.Error(e, "Error inserting report settings.");
            }
            return false;
        }

        /// <summary>
        /// Inserts material library.
        /// </summary>
        /// <param name="materialLibrary"></param>
        /// <returns></returns>
        protected async Task<bool> insert(MaterialLibrary materialLibrary) {
            try {
                // Factory libraries are unique by name. A duplicate is logged and rejected rather
                // than added. Updating an existing library goes through update instead.
                if (await database.DatabaseFactoryMaterialLibraries.AnyAsync(databaseMaterialLibrary => databaseMaterialLibrary.Name.Equals(materialLibrary.Name))) {
                    logger.Error($"Factory material library {materialLibrary?.Name ?? "NULL"} is already in the database.");
                    return false;
                }
                database.DatabaseFactoryMaterialLibraries.Add(new DatabaseFactoryMaterialLibrary(materialLibrary));
                await database.SaveChangesAsync();
                return true;
            } catch (Exception e) {
                logger.Error(e, "Error inserting factory material library.");
            }
            return false;
        }


        /// <summary>
        /// Tests if device exists by serial number.
        /// </summary>
        /// <param name="device">device</param>
        /// <returns></returns>
        protected async Task<bool?> exists(Device device) {
            try {
                // The result is true only when exactly one row matches. Zero matches give false,
                // and so do two or more duplicates of the same serial number and type.
                int count = await database.DatabaseDevice.CountAsync(d => d.SerialNumber.Equals(device.SerialNumber) && d.DeviceType == device.DeviceType);
                if (count == 1)
                    return true;
                return false;
            } catch (Exception e) {
                logger.Error(e, "Error checking device exists.");
            }
            return null;
        }


        /// <summary>
        /// Tests if query reading (import) exits in database.
        /// </summary>
        /// <param name="queryReading">query reading</param>
        /// <returns>true/false or null in case of an error</returns>
        protected async Task<bool?> exists(IQueryReading queryReading) {
            try {
                var device = await get(queryReading.SerialNumber, queryReading.DeviceType);
                // An unknown device yields default, which for bool? is null. So "device not found"
                // is reported as undetermined, the same as a query error, rather than as false.
                if (device == null)
                    return default;
                // The timestamp is copied to a local first. The query expression then captures a
                // plain value instead of calling a property on the interface inside the expression
                // that EF translates.
                var queryTimeStamp = queryReading.TimeStamp;
                int count = await database.DatabaseReading.CountAsync(r => r.DeviceId == device.StorageId 
                                                                              && r.DeviceNumber == queryReading.Number 
                                                                              && r.DeviceTimeStamp == queryTimeStamp);
                // The same rule applies as for devices: true only for exactly one match. Duplicate
                // readings with the same device, number and timestamp count as not existing.
                if (count == 1)
                    return true;
                return false;
            } catch (Exception e) {
                logger.Error(e, "Error checking query reading exists.");
            }
            return null;
        }


        /// <summary>
        /// Check if factory material library exists.
        /// </summary>
        /// <param name="materialLibraryName">name of the material library</param>
        /// <returns></returns>
        protected async Task<bool?> existsFactoryMaterialLibrary(string materialLibraryName) {
            try {
                // A null name compares against nothing, so the result is false rather than an
                // error.
                bool exists=await database.DatabaseFactoryMaterialLibraries.AnyAsync(databaseMaterialLibrary => databaseMaterialLibrary.Name.Equals(materialLibraryName));
                return exists;
            } catch (Exception e) {
                logger.Error(e, "Error checking factory material library exists.");
            }
            return null;
        }


        /// <summary>
        /// Gets a database device from the backend using serial number and device type.
        /// </summary>
        /// <param name="serialNumber">serial number</param>
        /// <param name="deviceType">device type</param>
        /// <returns>the database device or null</returns>
        protected async Task<Device> get(string serialNumber, DeviceType deviceType) {
            // A null serial number is rejected before any query runs.
            if (serialNumber == null)
                return null;
            try {
                // Both the device data and the additional data are included, so that GetDevice
                // sees complete collections. SingleOrDefaultAsync throws InvalidOperationException
                // when more than one row matches; the first catch logs that case separately.
                var databaseDevice = await database.DatabaseDevice.Where(d => d.SerialNumber.Equals(serialNumber) && d.DeviceType == deviceType)
                                                            .Include(d => d.DeviceData)
                                                            .Include(d => d.DeviceAdditionalData)
                                                            .SingleOrDefaultAsync();
                return databaseDevice?.GetDevice();
            } catch (System.InvalidOperationException e) {
                logger.Error(e, "More than one device for serial number and type found.");
            } catch (Exception e) {
                logger.Error(e, "Error getting device.");
            }
            return null;
        }

        /// <summary>
        /// Gets an array of devices matching the condition.
        /// </summary>
        /// <param name="condition">condition to apply</param>
        /// <returns>array of devices matching condition</returns>
        protected async Task<Device[]> get(Condition.Devices condition) {
            if (condition == null)
                return null;
            try {
                var queryDevice = database.DatabaseDevice.AsQueryable(); // query

                // When AllDevices is set, every other filter is ignored. Otherwise the data, type
                // and serial-number filters are combined with AND, and each serial-number
                // comparison narrows the query further.
                if (!condition.AllDevices) {
                    if (condition.Data?.Any() == true)
                        queryDevice = await deviceDataCondition(queryDevice, condition); // query
                    if (condition.DeviceTypes?.Any() == true)
                        queryDevice = queryDevice.Where(d => condition.DeviceTypes.Contains(d.DeviceType)); // query
                    if (condition.SerialNumbers?.Any() == true) {
                        foreach (Condition.Comparison<string> comparison in condition.SerialNumbers) {
                            queryDevice = deviceSerialNumberCondition(queryDevice, comparison); // query
                        }
                    }
                }
                DatabaseDevice[] queryDevices = await queryDevice
                                                        .Include(d => d.DeviceData)
                                                        .Include(d => d.DeviceAdditionalData)
                                                        .ToArrayAsync();
                // Sorting by serial number happens in memory after conversion, so it follows the
                // string ordering of .NET rather than the database collation.
                Device[] result = queryDevices.Select(dd => dd.GetDevice()).OrderBy(d => d.SerialNumber).ToArray();
                return result;
            } catch (Exception e) {
                logger.Error(e, "Error getting device.");
            }
            return null;
        }

        /// <summary>
        /// Gets all user settings available in database.
        /// </summary>
        /// <returns>user settings array or null in case of an error</returns>
        protected async Task<NamedStorableHolder[]> getUserSettings() {
            try {
                DatabaseUserSettings[] databaseSettings = await database.DatabaseUserSettings.ToArrayAsync();
                // An empty table yields an empty array, not null. Null is returned only on error.
                return databaseSettings.Select(item => item.GetNamedStorableHolder()).ToArray();
            } catch (Exception e) {
                logger.Error(e, "Error getting user settings.");
            }
            return null;
        }

        /// <summary>
        /// Gets all user IDs that a no one-by-one equal to one findable.
        /// </summary>
        /// <returns>array of data identifies or null in case of an error</returns>
        protected async Task<string[]> getAllUserDataIds() {
            try {
                // All user data rows are loaded, and the names are made distinct in memory. The
                // cost grows with the total number of user data rows, not with the number of
                // distinct names.
                DatabaseReadingUserData[] databaseUserDatas = await database.DatabaseReadingUserData.ToArrayAsync();
                string[] allUserdataIds=databaseUserDatas.Select(item => item.Name).Distinct().ToArray(); 
                return allUserdataIds;
            } catch (Exception e ) {
                logger.Error(e, "Error getting user data ids.");
            }
            return null;
        }

        /// <summary>
        /// Gets all user reading data entry that have at least one time the user as value set.
        /// </summary>
        /// <returns>array of user as string or null in case of an error</returns>
        protected async Task<string[]> getAllUsers() {
            try {
                // The id filter runs in the database. Only the matching rows are loaded, and their
                // string values are de-duplicated in memory. A null value can appear once in the
                // result.
                var allUsers = (await database
                                    .DatabaseReadingData.Where(data => data.DataId == DataEntryId.USER_LOGIN)
                                    .ToArrayAsync())
                                    .Select(item => item.ValueString)
                                    .Distinct();
                return allUsers.ToArray();
            } catch (Exception e) {
                logger.Error(e, "Error getting users.");
            }
            return null;
        }

        /// <summary>
        /// Gets a factory material library by name.
        /// </summary>
        /// <param name="materialLibraryName">name of the material library to found</param>
        /// <returns>found material library or null</returns>
        protected async Task<MaterialLibrary> getFactoryMaterialLibrary(string materialLibraryName) {
            try {
                // FindAsync looks up by primary key, so this relies on the library name being the
                // key. It can return a tracked entity without a database round trip.
                var materialLibrary= await database.DatabaseFactoryMaterialLibraries.FindAsync(materialLibraryName);
                return materialLibrary?.GetMaterialLibrary();
            } catch (Exception e) {
                logger.Error(e, $"Error while getting factory material library '{materialLibraryName ?? "NULL"}'.");
            }
            return null;
        }

        /// <summary>
        /// Gets the version of the factory material libarry.
        /// </summary>
        /// <param name="materialLibraryName">material library name to found the version for</param>
        /// <returns>version of the found material library or null in case of an error</returns>
        protected async Task<Version> getFactoryMaterialLibraryVersion(string materialLibraryName) {
            try {
                // The whole stored library is converted just to read its version. A missing
                // library gives null, which the seeding code treats as an undetermined stored
                // version.
                var materialLibrary = await database.DatabaseFactoryMaterialLibraries.FindAsync(materialLibraryName);
                var version = materialLibrary?.GetMaterialLibrary()?.Version;
                return version;
            } catch (Exception e) {
                logger.Error(e, $"Error while getting factory material library version of '{materialLibraryName ?? "NULL"}'.");
            }
            return null;
        }

        /// <summary>
        /// Gets an array containing all factoy material libraries.
        /// </summary>
        /// <returns>material library array or null in case of an error</returns>
        protected async Task<MaterialLibrary[]> getAllFactoryMaterialLibraries() {
            try {
                // The conversion is part of the projection. Any failure while materializing a
                // single library returns null for the whole set.
                return await database.DatabaseFactoryMaterialLibraries.Select(databaseFactoryMaterialLibrary => databaseFactoryMaterialLibrary.GetMaterialLibrary()).ToArrayAsync();
            } catch (Exception e) {
                logger.Error(e, "Failed to get all factory material libraries.");
            }
            return null;
        }
        #endregion


        #region Query helpers

        #region Compare devices data helpers
        /// <summary>
        /// Adds a condition expression to query for device by given its condition.
        /// </summary>
        /// <param name="queryDevice">query operator to which a expression needs to be applied</param>
        /// <param name="condition">condition to apply</param>
        /// <returns>query operator with applied condition</returns>
        protected async Task<IQueryable<DatabaseDevice>> deviceDataCondition(IQueryable<DatabaseDevice> queryDevice, Condition.Devices condition) {

            // Each data comparison adds another Where clause on the devices, so a device must
            // satisfy every comparison in the condition, each on its own data row.
            foreach (DataEntryCompare<DataEntryId> dataEntryCompare in condition.Data) {
                var databaseDataAsQueryAble = database.DatabaseDeviceData.AsQueryable();

                // The order matters here. Enums are compared as integers, and the decimal test
                // comes after the integer test. Strings are matched by their declared type, and
                // every other value falls through to the byte comparison.
                if (dataEntryCompare.Value.IsInteger() || dataEntryCompare.Value is Enum)
                    databaseDataAsQueryAble = compareDataInteger<DatabaseDeviceData, DataEntryId>(databaseDataAsQueryAble, dataEntryCompare);
                else if (dataEntryCompare.Value.IsDecimal())
                    databaseDataAsQueryAble = compareDataFloat<DatabaseDeviceData, DataEntryId>(databaseDataAsQueryAble, dataEntryCompare);
                else if (dataEntryCompare.ValueType == typeof(string))
                    databaseDataAsQueryAble = compareDataString<DatabaseDeviceData, DataEntryId>(databaseDataAsQueryAble, dataEntryCompare);
                else
                    databaseDataAsQueryAble = compareDataBytes<DatabaseDeviceData, DataEntryId>(databaseDataAsQueryAble, dataEntryCompare);

                // The matching device ids are loaded in a separate query. The later Contains is then
                // applied to that id list, which adds a second round trip and turns a large id list
                // into a long query.
                var deviceIdsFromData= await databaseDataAsQueryAble.Select(dd => dd.DeviceId).Distinct().ToListAsync();
                queryDevice=queryDevice.Where(d => deviceIdsFromData.Contains(d.Id));
            }

            return queryDevice;
        }
        #endregion

        #endregion
    }
}
