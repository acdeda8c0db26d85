using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Elemental.Generalized.Data;
using Microsoft.EntityFrameworkCore;
using NLog;
using System;
using System.IO;
using System.Linq;

namespace Lanrilio.Elemental.Database
{
    // This piece is the weighing and pipetting database's (RootCondition, DataEntryId parts, one
    // material library per device); it does not fit this product's model and is not built.
#if WEIGHING_PIPETTING_DATABASE
    /// <summary>
    /// A basic database for sqlite3 database files for weighing and pipetting devices.
    /// </summary>
    public abstract partial class EntityFrameworkDatabase<T> : IDatabase, IReadingsSource
        where T : EntityFrameworkDatabaseContext
    {
        #region Constructors

        /// <summary>
        /// Create a new database based on a file path.
        /// </summary>
        /// <param name="databaseFileName">The database file.</param>
        /// <exception cref="IsNullException">Will be thrown, if the databaseFileName is null.</exception>
        /// <exception cref="FileNotFoundException">Will be thrown, if the databaseFileName is can not be found on disk.</exception>
        public EntityFrameworkDatabase(string databaseFileName)
        {
            // A null path is rejected before the disk check, so File.Exists never sees null and
            // the caller gets the library's own exception instead of a silent false.
            if (databaseFileName == null)
            {
                throw new IsNullException(nameof(databaseFileName));
            }
            else if (!File.Exists(databaseFileName))
            {
                throw new FileNotFoundException("The database file ('" + databaseFileName + "') cannot be found.", databaseFileName);
            }
            else
            {
                // FileName and DatabaseFileName always hold the same path; both are set here and
                // nowhere else.
                FileName = databaseFileName;
                DatabaseFileName = databaseFileName;

                // Runs only after the file is known to exist, so the derived class can rely on the
                // path being valid when it sets up its shared state.
                AssignStaticReferences();
            }
        }

        #endregion


        #region Properties

        /// <summary>
        /// The database file.
        /// </summary>
        public string FileName { get; }

        /// <summary>
        /// The database file.
        /// </summary>
        public string DatabaseFileName { get; }

        #endregion


        #region Methods

        /// <summary>
        /// Filter readings by type.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <returns>Readings that match the condition</returns>
        public Reading[] ReadFrom(RootCondition condition)
        {
            // A null condition is allowed and returns every reading.
            return Find(condition).ToArray();
        }

        #region Device Data

        /// <summary>
        /// Write device data.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool WriteDataForDevice(Device device)
        {
            // Each call opens its own context and disposes it, so no tracked entities outlive the
            // call and writes from one call never leak into another.
            using (EntityFrameworkDatabaseContext context = CreateNewContext())
            {
                // The device is looked up by its storage id; a device that was never stored has no
                // matching row and the method returns false without writing.
                DatabaseDevice databaseDevice = context.DatabaseDevice.FirstOrDefault(d => d.Id == device.StorageId);

                if (databaseDevice == null)
                {
                    return false;
                }
                else
                {
                    // Loads DeviceData and DeviceAdditionalData through the tracked entity, so
                    // SaveChanges below persists added, changed and removed rows together.
                    databaseDevice.Update(device);

                    context.SaveChanges();
                    return true;
                }
            }
        }

        /// <summary>
        /// Write device data.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool WriteSyncDataForDevice(Device device)
        {
            using (EntityFrameworkDatabaseContext context = CreateNewContext())
            {
                // Same lookup as WriteDataForDevice, but only the sync columns are changed; device
                // data rows are left untouched.
                DatabaseDevice databaseDevice = context.DatabaseDevice.FirstOrDefault(d => d.Id == device.StorageId);

                if (databaseDevice == null)
                {
                    return false;
                }
                else
                {
                    databaseDevice.UpdateSync(device);

                    context.SaveChanges();
                    return true;
                }
            }
        }

        #endregion

        #region Device Factory Materials

        /// <summary>
        /// Write device factory material.
        /// </summary>
        /// <param name="exportedMaterialLibrary"></param>
        /// <returns></returns>
        public bool WriteFactoryMaterialForDevice(ExportedMaterialLibrary exportedMaterialLibrary)
        {
            using (EntityFrameworkDatabaseContext context = CreateNewContext())
            {
                // Factory materials are matched by serial number, not by storage id, because the
                // exported library carries only the serial number.
                DatabaseDevice databaseDevice = context.DatabaseDevice.FirstOrDefault(d => d.SerialNumber == exportedMaterialLibrary.DeviceSerialNumber);

                if (databaseDevice == null)
                {
                    return false;
                }
                else
                {
                    // An existing library row is required; this method updates it and never
                    // creates one, so a device without a library row yields false.
                    DatabaseFactoryMaterialLibrary databaseFactoryMaterialLibrary = context.DatabaseFactoryMaterialLibraries.FirstOrDefault(d => d.DatabaseDevice == databaseDevice);

                    if (databaseFactoryMaterialLibrary == null)
                    {
                        return false;
                    }
                    else
                    {
                        databaseFactoryMaterialLibrary.Update(exportedMaterialLibrary);

                        context.SaveChanges();
                        return true;
                    }
                }
            }
        }

        /// <summary>
        /// Read device factory material.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public ExportedMaterialLibrary ReadFactoryMaterialForDevice(Device device)
        {
            using (EntityFrameworkDatabaseContext context = CreateNewContext())
            {
                // Unlike the write path, reading looks the device up by storage id.
                DatabaseDevice databaseDevice = context.DatabaseDevice.FirstOrDefault(d => d.Id == device.StorageId);

                if (databaseDevice == null)
                {
                    return null;
                }
                else
                {
                    DatabaseFactoryMaterialLibrary databaseFactoryMaterialLibrary = context.DatabaseFactoryMaterialLibraries.FirstOrDefault(d => d.DatabaseDevice == databaseDevice);

                    if (databaseFactoryMaterialLibrary == null)
                    {
                        return null;
                    }
                    else
                    {
                        // The device is passed in so the library row can build its export against
                        // the caller's device object.
                        return databaseFactoryMaterialLibrary.GetExportedMaterialLibrary(device);
                    }
                }
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Create a new database context
        /// </summary>
        /// <returns>A new database context.</returns>
        protected abstract EntityFrameworkDatabaseContext CreateNewContext();

        #endregion

        #endregion

        #region Database Communication

        protected abstract void AssignStaticReferences();

        internal Reading[] Find(RootCondition condition)
        {
            using (EntityFrameworkDatabaseContext context = CreateNewContext())
            {
                // AsNoTracking because readings are only converted and returned; nothing here is
                // saved back.
                IQueryable<DatabaseReading> dr = context.DatabaseReading.AsNoTracking();

                // Device is loaded with each reading so the device type filter and GetReading can
                // use it.
                dr = dr.Include("Device");

                Reading[] readings;

                if (condition != null)
                {
                    // The device type filter narrows the query in the database before any data
                    // filter is added.
                    if (condition.DeviceType == DeviceTypes.Any)
                    {
                        // No filter for device type. No db-related reasons for that.
                    }
                    else if (condition.DeviceType == DeviceTypes.Weighing)
                    {
                        dr = dr.Where(q => q.Device.DeviceType == DeviceType.WeighingDevice);
                    }
                    else if (condition.DeviceType == DeviceTypes.Pipetting)
                    {
                        dr = dr.Where(q => q.Device.DeviceType == DeviceType.PipettingDevice);
                    }
                    else
                    {
                        // An unknown device type matches nothing rather than everything.
                        dr = dr.Where(q => false);
                    }

                    // The "*" filter means any data id, so no id component is filtered and the
                    // database query stays unrestricted.
                    if (!condition.ReadingFilter.WilcardMatch("*"))
                    {
                        bool compOk = false;

                        // First pass only checks whether any id component is set; if none is, the
                        // per-component database filters are skipped.
                        foreach (DataEntryIdComponent component in Enum.GetValues(typeof(DataEntryIdComponent)))
                        {
                            if ((condition.ReadingFilter & component) == component)
                            {
                                compOk = true;
                                break;
                            }
                        }

                        if (compOk == true)
                        {
                            // Each set component adds its own Where, so the conditions combine
                            // with AND, but each is tested with its own Any over the reading's
                            // data rows. A reading can therefore match Prefix on one row and Major
                            // on another; the in-memory filter further down narrows this to a
                            // single matching data entry.
                            foreach (DataEntryIdComponent component in Enum.GetValues(typeof(DataEntryIdComponent)))
                            {
                                if ((condition.ReadingFilter & component) == component)
                                {
                                    DataEntryIdComponent c = component;

                                    switch (c)
                                    {
                                        case DataEntryIdComponent.Prefix:
                                            // Case-insensitive matching lowers both sides inside
                                            // the query, so the comparison does not depend on the
                                            // database's collation.
                                            if (condition.CaseSensitive == true)
                                            {
                                                dr = dr.Where(q => context.DatabaseReadingData.Where(dd => dd.Reading == q).Select(x => x.DataId).Any(id => EF.Functions.Like(id.Prefix, condition.ReadingFilter.Prefix)));
                                            }
                                            else
                                            {
                                                dr = dr.Where(q => context.DatabaseReadingData.Where(dd => dd.Reading == q).Select(x => x.DataId).Any(id => EF.Functions.Like(id.Prefix.ToLower(), condition.ReadingFilter.Prefix.ToLower())));
                                            }
                                            break;

                                        case DataEntryIdComponent.Major:
                                            if (condition.CaseSensitive == true)
                                            {
                                                dr = dr.Where(q => context.DatabaseReadingData.Where(dd => dd.Reading == q).Select(x => x.DataId).Any(id => EF.Functions.Like(id.Major, condition.ReadingFilter.Major)));
                                            }
                                            else
                                            {
                                                dr = dr.Where(q => context.DatabaseReadingData.Where(dd => dd.Reading == q).Select(x => x.DataId).Any(id => EF.Functions.Like(id.Major.ToLower(), condition.ReadingFilter.Major.ToLower())));
                                            }
                                            break;

                                        case DataEntryIdComponent.MajorIndex:
                                            // Index components are compared for equality only; no
                                            // wildcard applies to them.
                                            dr = dr.Where(q => context.DatabaseReadingData.Where(dd => dd.Reading == q).Select(x => x.DataId).Any(id => id.MajorIndex == condition.ReadingFilter.MajorIndex));
                                            break;

                                        case DataEntryIdComponent.Minor:
                                            if (condition.CaseSensitive == true)
                                            {
                                                dr = dr.Where(q => context.DatabaseReadingData.Where(dd => dd.Reading == q).Select(x => x.DataId).Any(id => EF.Functions.Like(id.Minor, condition.ReadingFilter.Minor)));
                                            }
                                            else
                                            {
                                                dr = dr.Where(q => context.DatabaseReadingData.Where(dd => dd.Reading == q).Select(x => x.DataId).Any(id => EF.Functions.Like(id.Minor.ToLower(), condition.ReadingFilter.Minor.ToLower())));
                                            }
                                            break;

                                        case DataEntryIdComponent.MinorIndex:
                                            dr = dr.Where(q => context.DatabaseReadingData.Where(dd => dd.Reading == q).Select(x => x.DataId).Any(id => id.MinorIndex == condition.ReadingFilter.MinorIndex));
                                            break;

                                        default:
                                            // A new DataEntryIdComponent value must get a case
                                            // here, or every query that sets it throws.
                                            throw new ArgumentException("DataEntryIdComponent is not handled: " + c.ToString() + ".");
                                    }
                                }
                            }
                        }
                    }

                    // The data index filter runs in the database as a first cut; unknown compare
                    // kinds add no filter here and are left to the in-memory check below.
                    if (!condition.DataEntryIndex.WilcardMatch(DataEntryCompare<int>.AnyMatchRequest))
                    {
                        if (condition.DataEntryIndex.Comp == DataEntryCompares.Equal)
                        {
                            dr = dr.Where(q => context.DatabaseReadingData.Where(dd => dd.Reading == q).Select(x => x.Index == condition.DataEntryIndex.Arg1).Where(x => x == true).Any());
                        }
                        else if (condition.DataEntryIndex.Comp == DataEntryCompares.GreaterEqual)
                        {
                            dr = dr.Where(q => context.DatabaseReadingData.Where(dd => dd.Reading == q).Select(x => x.Index >= condition.DataEntryIndex.Arg1).Where(x => x == true).Any());
                        }
                        else if (condition.DataEntryIndex.Comp == DataEntryCompares.Greater)
                        {
                            dr = dr.Where(q => context.DatabaseReadingData.Where(dd => dd.Reading == q).Select(x => x.Index > condition.DataEntryIndex.Arg1).Where(x => x == true).Any());
                        }
                        else if (condition.DataEntryIndex.Comp == DataEntryCompares.LessEqual)
                        {
                            dr = dr.Where(q => context.DatabaseReadingData.Where(dd => dd.Reading == q).Select(x => x.Index <= condition.DataEntryIndex.Arg1).Where(x => x == true).Any());
                        }
                        else if (condition.DataEntryIndex.Comp == DataEntryCompares.Less)
                        {
                            dr = dr.Where(q => context.DatabaseReadingData.Where(dd => dd.Reading == q).Select(x => x.Index < condition.DataEntryIndex.Arg1).Where(x => x == true).Any());
                        }
                        else if (condition.DataEntryIndex.Comp == DataEntryCompares.RangeInclusive)
                        {
                            // RangeInclusive with Arg1 = 2 and Arg2 = 5 keeps readings that have a
                            // data row with index 2, 3, 4 or 5; RangeExclusive keeps only 3 or 4.
                            dr = dr.Where(q => context.DatabaseReadingData.Where(dd => dd.Reading == q).Select(x => x.Index >= condition.DataEntryIndex.Arg1 && x.Index <= condition.DataEntryIndex.Arg2).Where(x => x == true).Any());
                        }
                        else if (condition.DataEntryIndex.Comp == DataEntryCompares.RangeExclusive)
                        {
                            dr = dr.Where(q => context.DatabaseReadingData.Where(dd => dd.Reading == q).Select(x => x.Index > condition.DataEntryIndex.Arg1 && x.Index < condition.DataEntryIndex.Arg2).Where(x => x == true).Any());
                        }
                    }

                    // The query runs here. Every filter after this point works on the materialized
                    // readings in memory.
                    readings = dr.AsEnumerable().Select(d => d.GetReading()).ToArray();

                    // Repeats the id filter in memory so that one data entry must match all set
                    // components together, which the separate database subqueries cannot ensure.
                    if (!condition.ReadingFilter.WilcardMatch("*"))
                    {
                        foreach (DataEntryIdComponent component in Enum.GetValues(typeof(DataEntryIdComponent)))
                        {
                            if ((condition.ReadingFilter & component) == component)
                            {
                                readings = readings.AsEnumerable().Where(r => r.Data.WilcardMatch(condition.ReadingFilter, condition.CaseSensitive ? StringComparison.Ordinal : StringComparison.InvariantCultureIgnoreCase)).ToArray();
                                break;
                            }
                        }
                    }

                    if (!condition.DataEntryIndex.WilcardMatch(DataEntryCompare<int>.AnyMatchRequest))
                    {
                        readings = readings.AsEnumerable().Where(r => r.Data.WilcardMatch(condition.DataEntryIndex)).ToArray();
                    }

                    // The value comparison and string content filters exist only in memory, so
                    // every reading that passed the database filters is loaded before they are
                    // applied.
                    if (!condition.DataEntryComparison.WilcardMatch(DataEntryCompare<float>.AnyMatchRequest))
                    {
                        readings = readings.AsEnumerable().Where(r => r.Data.WilcardMatch(condition.DataEntryComparison)).ToArray();
                    }

                    if (!condition.DataEntryStringContent.WilcardMatch(DataEntryCompare<string>.AnyMatchRequest))
                    {
                        readings = readings.AsEnumerable().Where(r => r.Data.WilcardMatch(condition.DataEntryStringContent, condition.CaseSensitive ? StringComparison.Ordinal : StringComparison.InvariantCultureIgnoreCase)).ToArray();
                    }
                }
                else
                {
                    // A null condition skips all filters and returns every reading with its
                    // device.
                    readings = dr.AsEnumerable().Select(d => d.GetReading()).ToArray();
                }

                return readings;
            }
        }

        #endregion

    }
#endif

    /// <summary>
    /// A class for helping the Entity Framework database context class.
    /// </summary>
    public abstract class EntityFrameworkDatabaseContext : DbContext
    {
        #region Constructors

        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="options">The options.</param>
        public EntityFrameworkDatabaseContext(DbContextOptions options)
            : base(options)
        {
        }

        #endregion


        #region Properties

        /// <summary>
        /// The device table.
        /// </summary>
        public DbSet<DatabaseDevice> DatabaseDevice { get; set; }

        /// <summary>
        /// The device data table.
        /// </summary>
        public DbSet<DatabaseDeviceData> DatabaseDeviceData { get; set; }

        /// <summary>
        /// The reading table.
        /// </summary>
        public DbSet<DatabaseReading> DatabaseReading { get; set; }

        /// <summary>
        /// The reading data table.
        /// </summary>
        public DbSet<DatabaseReadingData> DatabaseReadingData { get; set; }

        /// <summary>
        /// The reading additional data table.
        /// </summary>
        public DbSet<DatabaseReadingAdditionalData> DatabaseReadingAdditionalData { get; set; }

        /// <summary>
        /// The reading user data table.
        /// </summary>
        public DbSet<DatabaseReadingUserData> DatabaseReadingUserData { get; set; }

        /// <summary>
        /// The results table.
        /// </summary>
        public DbSet<DatabaseResult> DatabaseResult { get; set; }

        /// <summary>
        /// The results data table.
        /// </summary>
        public DbSet<DatabaseResultData> DatabaseResultData { get; set; }

        /// <summary>
        /// User settings.
        /// </summary>
        public DbSet<DatabaseUserSettings> DatabaseUserSettings { get; set; }

        /// <summary>
        /// Factory material libraries.
        /// </summary>
        public DbSet<DatabaseFactoryMaterialLibrary> DatabaseFactoryMaterialLibraries { get; set; }

        #endregion
    }

    /// <summary>
    /// Helper functions to convert between objects.
    /// </summary>
    public static class Helpers
    {
        /// <summary>
        /// Check and adjust a value to a valid float value.
        /// </summary>
        /// <param name="f">A value.</param>
        /// <returns>A valid float value.</returns>
        public static float CheckAndAdjustFloat(float f)
        {
            // Maps values the database columns may not store: positive infinity becomes
            // float.MaxValue, negative infinity becomes float.MinValue, and NaN becomes 0. For
            // example, 1f/0f is stored as 3.4028235E+38.
            if (float.IsPositiveInfinity(f))
            {
                return float.MaxValue;
            }
            else if (float.IsNegativeInfinity(f))
            {
                return float.MinValue;
            }
            else if (float.IsNaN(f))
            {
                return 0;
            }
            else
            {
                return f;
            }
        }
    }

}
