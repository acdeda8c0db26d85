/*
 * Describes to Entity Framework Core the relational schema behind the SQLite database context:
 * eleven tables with their columns, keys, indexes and foreign keys. Entities are named by string
 * rather than by CLR type, so this description does not depend on the entity classes as they are
 * now. The first group of blocks declares each table's columns. The second group adds the parent
 * links: devices own readings and two kinds of per-device data rows; readings own data, additional
 * data, user data and results; results own result data. Every link cascades on delete, so removing
 * one device row removes the whole tree beneath it.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Lanrilio.Elemental.Database.Migrations
{
    /// <summary>
    /// Ties this schema description to the SQLite context type. EF Core migrations compare the
    /// current model against it to work out which schema changes a new migration must apply.
    /// </summary>
    [DbContext(typeof(SqLiteDatabase.SqLiteDatabaseContext))]
    class SqLiteDatabaseContextModelSnapshot : ModelSnapshot
    {
        /// <summary>
        /// Builds the model in two passes. The first group of Entity calls sets each table's
        /// columns, key and indexes. The later calls reopen entities by the same string name to add
        /// relationships, and EF Core merges both into one entity configuration.
        /// </summary>
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
            // Records the EF Core tool version that produced this model. It is metadata only and
            // creates no table or column.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.6-servicing-10079");

            // Device table. Each device row is the parent of its readings and of both per-device
            // data tables, so deleting it cascades through all of them.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseDevice", b =>
                {
                    // Every table except the factory material libraries uses a long surrogate key
                    // that the database assigns on insert. New rows therefore reach the database
                    // without an Id set.
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id");

                    // Property names and column names differ throughout, as with DeviceType here,
                    // which maps to column "device". Raw SQL must use the column names.
                    b.Property<int>("DeviceType")
                        .HasColumnName("device");

                    // The sync bookkeeping columns are all nullable. A device row can therefore
                    // exist before any sync has recorded a first or last reading or a timestamp.
                    b.Property<long?>("FirstSyncReadingId")
                        .HasColumnName("first_reading_id");

                    b.Property<long?>("LastSyncReadingId")
                        .HasColumnName("last_reading_id");

                    // DateTime columns here and elsewhere declare the explicit column type
                    // DATETIME instead of the provider's default type name.
                    b.Property<DateTime?>("LastSyncReadingTimeStamp")
                        .HasColumnName("last_time_stamp")
                        .HasColumnType("DATETIME");

                    b.Property<DateTime?>("LastSyncTimeStamp")
                        .HasColumnName("last_sync")
                        .HasColumnType("DATETIME");

                    // SerialNumber is the only required column on a device. A device row cannot be
                    // saved without it, while every other column may be left at its default or
                    // null.
                    b.Property<string>("SerialNumber")
                        .IsRequired()
                        .HasColumnName("serial_number");

                    b.Property<bool>("SyncCompleted")
                        .HasColumnName("sync_completed");

                    b.HasKey("Id");

                    b.ToTable("device");
                });

            // Per-device additional data. Its row layout matches device_data, but its identifier
            // column is named additional_data_id rather than data_id.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseDeviceAdditionalData", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id");

                    // A data row is identified within its parent by DataId plus Index, and the
                    // schema declares no uniqueness on that pair. Duplicate pairs are therefore
                    // not rejected by the database.
                    b.Property<int>("DataId")
                        .HasColumnName("additional_data_id");

                    b.Property<long>("DeviceId")
                        .HasColumnName("device_id");

                    b.Property<int>("Index")
                        .HasColumnName("index");

                    // All four value columns (bytes, float, int, string) are nullable. The schema
                    // does not force a row to fill any particular one, or exactly one.
                    b.Property<byte[]>("ValueBytes")
                        .HasColumnName("value_bytes");

                    b.Property<float?>("ValueFloat")
                        .HasColumnName("value_float");

                    b.Property<int?>("ValueInt")
                        .HasColumnName("value_int");

                    b.Property<string>("ValueString")
                        .HasColumnName("value_string");

                    b.HasKey("Id");

                    // Indexing the foreign key column speeds up loading a device's rows and the
                    // cascade delete that removes them.
                    b.HasIndex("DeviceId");

                    b.ToTable("device_additional_data");
                });

            // Per-device data rows, with the same DataId, Index and four-value layout as the other
            // data tables.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseDeviceData", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id");

                    b.Property<int>("DataId")
                        .HasColumnName("data_id");

                    b.Property<long>("DeviceId")
                        .HasColumnName("device_id");

                    b.Property<int>("Index")
                        .HasColumnName("index");

                    b.Property<byte[]>("ValueBytes")
                        .HasColumnName("value_bytes");

                    b.Property<float?>("ValueFloat")
                        .HasColumnName("value_float");

                    b.Property<int?>("ValueInt")
                        .HasColumnName("value_int");

                    b.Property<string>("ValueString")
                        .HasColumnName("value_string");

                    b.HasKey("Id");

                    b.HasIndex("DeviceId");

                    b.ToTable("device_data");
                });

            // Factory material libraries stand apart from the device and reading tree: there are
            // no foreign keys in or out, so device deletes never touch them.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseFactoryMaterialLibrary", b =>
                {
                    // The library name itself is the primary key. There is at most one row per
                    // name, and lookups by material library name hit the key directly.
                    b.Property<string>("Name")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("name");

                    // The whole library is held as one byte blob in column material_library. The
                    // version sits alongside it as a string, so it can be read without loading the
                    // blob.
                    b.Property<byte[]>("MaterialLibraryData")
                        .HasColumnName("material_library");

                    b.Property<string>("VersionString")
                        .HasColumnName("version");

                    b.HasKey("Name");

                    b.ToTable("factory_material_libraries");
                });

            // Reading table. Each reading belongs to one device through DeviceId and parents four
            // child tables: data, additional data, user data and results.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseReading", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id");

                    b.Property<long>("DeviceId")
                        .HasColumnName("device_id");

                    b.Property<int>("DeviceNumber")
                        .HasColumnName("device_number");

                    // A reading carries two required timestamps, TimeStamp and DeviceTimeStamp.
                    // Neither is nullable, so both must be set before the row is saved.
                    b.Property<DateTime>("DeviceTimeStamp")
                        .HasColumnName("device_time_stamp")
                        .HasColumnType("DATETIME");

                    b.Property<int>("Flags")
                        .HasColumnName("flags");

                    b.Property<int>("Source")
                        .HasColumnName("source");

                    b.Property<DateTime>("TimeStamp")
                        .HasColumnName("time_stamp")
                        .HasColumnType("DATETIME");

                    b.Property<int>("Type")
                        .HasColumnName("type");

                    b.HasKey("Id");

                    // Indexed so that loading all readings of one device, and the cascade from a
                    // device delete, does not scan the whole reading table.
                    b.HasIndex("DeviceId");

                    b.ToTable("reading");
                });

            // Additional data per reading. Unlike reading_data, it has a nullable ChangedTimeStamp
            // column, so a row can record when it was changed.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseReadingAdditionalData", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id");

                    b.Property<DateTime?>("ChangedTimeStamp")
                        .HasColumnName("changed_time_stamp")
                        .HasColumnType("DATETIME");

                    b.Property<int>("DataId")
                        .HasColumnName("data_id");

                    b.Property<int>("Index")
                        .HasColumnName("index");

                    b.Property<long>("ReadingId")
                        .HasColumnName("reading_id");

                    b.Property<byte[]>("ValueBytes")
                        .HasColumnName("value_bytes");

                    b.Property<float?>("ValueFloat")
                        .HasColumnName("value_float");

                    b.Property<int?>("ValueInt")
                        .HasColumnName("value_int");

                    b.Property<string>("ValueString")
                        .HasColumnName("value_string");

                    b.HasKey("Id");

                    b.HasIndex("ReadingId");

                    b.ToTable("reading_additional_data");
                });

            // Plain data per reading, with the same layout as the per-device data tables but keyed
            // to a reading.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseReadingData", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id");

                    b.Property<int>("DataId")
                        .HasColumnName("data_id");

                    b.Property<int>("Index")
                        .HasColumnName("index");

                    b.Property<long>("ReadingId")
                        .HasColumnName("reading_id");

                    b.Property<byte[]>("ValueBytes")
                        .HasColumnName("value_bytes");

                    b.Property<float?>("ValueFloat")
                        .HasColumnName("value_float");

                    b.Property<int?>("ValueInt")
                        .HasColumnName("value_int");

                    b.Property<string>("ValueString")
                        .HasColumnName("value_string");

                    b.HasKey("Id");

                    b.HasIndex("ReadingId");

                    b.ToTable("reading_data");
                });

            // User-editable per-reading entries. Each row keeps both the current value and an
            // original value, each split over the same four nullable typed columns.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseReadingUserData", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id");

                    b.Property<DateTime?>("ChangedTimeStamp")
                        .HasColumnName("changed_time_stamp")
                        .HasColumnType("DATETIME");

                    // EntryType, OrderId and Name are required. Name is the only required string,
                    // so an entry cannot be saved unnamed.
                    b.Property<int>("EntryType")
                        .HasColumnName("entry_type");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("name");

                    b.Property<int>("OrderId")
                        .HasColumnName("order_id");

                    // The OriginalValue* columns run parallel to the Value* columns further down,
                    // so the earlier value is kept in its own columns and is not overwritten when
                    // the current value changes.
                    b.Property<byte[]>("OriginalValueBytes")
                        .HasColumnName("original_value_bytes");

                    b.Property<float?>("OriginalValueFloat")
                        .HasColumnName("original_value_float");

                    b.Property<int?>("OriginalValueInt")
                        .HasColumnName("original_value_int");

                    // In this table the string values map to original_value_text and value_text,
                    // unlike the value_string columns used by every other data table.
                    b.Property<string>("OriginalValueString")
                        .HasColumnName("original_value_text");

                    b.Property<long>("ReadingId")
                        .HasColumnName("reading_id");

                    b.Property<int>("UserAdded")
                        .HasColumnName("user_added");

                    b.Property<string>("UserChanged")
                        .HasColumnName("user_changed");

                    b.Property<byte[]>("ValueBytes")
                        .HasColumnName("value_bytes");

                    b.Property<float?>("ValueFloat")
                        .HasColumnName("value_float");

                    b.Property<int?>("ValueInt")
                        .HasColumnName("value_int");

                    // Current string value, stored in column value_text, not value_string.
                    b.Property<string>("ValueString")
                        .HasColumnName("value_text");

                    b.HasKey("Id");

                    b.HasIndex("ReadingId");

                    b.ToTable("reading_user_data");
                });

            // Result rows belong to a reading. Value and Unit are required, while Error, Minimum,
            // Maximum and Sigma may be absent.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseResult", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id");

                    // Error, Maximum and Minimum are nullable floats, so a result can be stored
                    // with only its central Value.
                    b.Property<float?>("Error")
                        .HasColumnName("error");

                    b.Property<float?>("Maximum")
                        .HasColumnName("maximum");

                    b.Property<float?>("Minimum")
                        .HasColumnName("minimum");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("name");

                    b.Property<long>("ReadingId")
                        .HasColumnName("reading_id");

                    b.Property<int?>("Sigma")
                        .HasColumnName("sigma");

                    b.Property<int>("Unit")
                        .HasColumnName("unit");

                    // Value is the one non-nullable float in the result table, so every saved
                    // result must carry a number.
                    b.Property<float>("Value")
                        .HasColumnName("value");

                    b.HasKey("Id");

                    b.HasIndex("ReadingId");

                    b.ToTable("result");
                });

            // Data attached to a single result, with the usual DataId, Index and four-value
            // layout. It is two cascade steps below the reading and three below the device.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseResultData", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id");

                    b.Property<int>("DataId")
                        .HasColumnName("data_id");

                    b.Property<int>("Index")
                        .HasColumnName("index");

                    b.Property<long>("ResultId")
                        .HasColumnName("result_id");

                    b.Property<byte[]>("ValueBytes")
                        .HasColumnName("value_bytes");

                    b.Property<float?>("ValueFloat")
                        .HasColumnName("value_float");

                    b.Property<int?>("ValueInt")
                        .HasColumnName("value_int");

                    b.Property<string>("ValueString")
                        .HasColumnName("value_string");

                    b.HasKey("Id");

                    b.HasIndex("ResultId");

                    b.ToTable("result_data");
                });

            // User settings are standalone rows keyed by a generated Id. There is no uniqueness on
            // Name or Type, so two rows with the same name can coexist.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseUserSettings", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id");

                    // Name and Type are both nullable. The serialized settings go into the
                    // Settings blob.
                    b.Property<string>("Name")
                        .HasColumnName("name");

                    b.Property<byte[]>("Settings")
                        .HasColumnName("settings");

                    b.Property<string>("Type")
                        .HasColumnName("type");

                    b.HasKey("Id");

                    b.ToTable("user_settings");
                });

            // Relationship pass: each block below links a child table to its parent and sets
            // cascade delete. Deleting a parent row therefore also deletes its children, and none
            // are left behind as orphans.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseDeviceAdditionalData", b =>
                {
                    // The second argument and WithMany give the navigation names on each side: the
                    // child's Device and the device's DeviceAdditionalData collection.
                    b.HasOne("Lanrilio.Elemental.Database.DatabaseDevice", "Device")
                        .WithMany("DeviceAdditionalData")
                        .HasForeignKey("DeviceId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseDeviceData", b =>
                {
                    b.HasOne("Lanrilio.Elemental.Database.DatabaseDevice", "Device")
                        .WithMany("DeviceData")
                        .HasForeignKey("DeviceId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Readings cascade from their device. Combined with the reading-level cascades below,
            // deleting one device removes its readings together with their data, user data,
            // results and result data.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseReading", b =>
                {
                    b.HasOne("Lanrilio.Elemental.Database.DatabaseDevice", "Device")
                        .WithMany("Readings")
                        .HasForeignKey("DeviceId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The reading-level links for additional data, data, user data and results all use
            // ReadingId and cascade. Deleting one reading clears all four child tables for it.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseReadingAdditionalData", b =>
                {
                    b.HasOne("Lanrilio.Elemental.Database.DatabaseReading", "Reading")
                        .WithMany("AdditionalData")
                        .HasForeignKey("ReadingId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseReadingData", b =>
                {
                    b.HasOne("Lanrilio.Elemental.Database.DatabaseReading", "Reading")
                        .WithMany("Data")
                        .HasForeignKey("ReadingId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseReadingUserData", b =>
                {
                    b.HasOne("Lanrilio.Elemental.Database.DatabaseReading", "Reading")
                        .WithMany("UserData")
                        .HasForeignKey("ReadingId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Results cascade from their reading. In turn, the next block makes result data
            // cascade from the result.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseResult", b =>
                {
                    b.HasOne("Lanrilio.Elemental.Database.DatabaseReading", "Reading")
                        .WithMany("Results")
                        .HasForeignKey("ReadingId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The deepest link in the tree: result data hangs off results via ResultId. A device
            // delete reaches it through device, then reading, then result.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseResultData", b =>
                {
                    b.HasOne("Lanrilio.Elemental.Database.DatabaseResult", "Result")
                        .WithMany("Data")
                        .HasForeignKey("ResultId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
        }
    }
}
