/*
 * Adds a required integer column order_id to the reading_user_data table, and removes it again on
 * downgrade. Rows that already exist are backfilled with 0. BuildTargetModel describes every
 * entity, column, index and relationship as they stand once this step is applied. Entity Framework
 * Core applies migrations in order of their migration id, so Up runs after the migrations before
 * it and Down runs before them when rolling back.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using static Lanrilio.Elemental.Database.SqLiteDatabase;

namespace Lanrilio.Elemental.Database.Migrations
{
    /// <summary>
    /// These attributes tie the migration to SqLiteDatabaseContext and give it the id that orders
    /// it among that context's migrations. Entity Framework Core also writes that id to its
    /// migrations history table once Up succeeds.
    /// </summary>
    [DbContext(typeof(SqLiteDatabaseContext))]
    [Migration("20210528125341_UserDataOrderId")]

    /// <summary>
    /// Order Id for the user data.
    /// </summary>
    public class UserDataOrderId : Migration
    {
        /// <summary>
        /// Upgrade.
        /// </summary>
        /// <param name="migrationBuilder">The instance migration builder to use.</param>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // A non-nullable column added to a table that may already hold rows needs a value for
            // them. Every existing user data row gets 0, so older rows all share one order id and
            // are not distinguished from each other until code writes new values.
            migrationBuilder.AddColumn<int>(
                name: "order_id",
                table: "reading_user_data",
                nullable: false,
                defaultValue: 0);
        }

        /// <summary>
        /// Downgrade.
        /// </summary>
        /// <param name="migrationBuilder">The instance migration builder to use.</param>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverses Up by dropping the same column from the same table. Any order ids written
            // since the upgrade are lost, and re-running Up later refills every row with 0.
            migrationBuilder.DropColumn(
                name: "order_id",
                table: "reading_user_data");
        }

        /// <summary>
        /// Builds the model as it is after this migration.
        /// </summary>
        /// <param name="modelBuilder">The model builder to use.</param>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.6-servicing-10079");

            // Entities are named by string rather than by CLR type. This keeps the model
            // description fixed even if the entity classes change later. Property names map to
            // snake_case column names through HasColumnName.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseDevice", b =>
                {
                    // The key is a long with ValueGeneratedOnAdd, so the database assigns id on
                    // insert. The same pattern recurs for every entity below except the material
                    // library.
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id");

                    b.Property<int>("DeviceType")
                        .HasColumnName("device");

                    // The first and last reading ids are plain nullable longs. Unlike DeviceId on
                    // readings, no relationship below links them to the reading table, so the
                    // database does not check that they refer to an existing reading.
                    b.Property<long?>("FirstSyncReadingId")
                        .HasColumnName("first_reading_id");

                    b.Property<long?>("LastSyncReadingId")
                        .HasColumnName("last_reading_id");

                    // Both sync timestamps use an explicit DATETIME column type and are nullable.
                    // A device that has never synced can leave them empty.
                    b.Property<DateTime?>("LastSyncReadingTimeStamp")
                        .HasColumnName("last_time_stamp")
                        .HasColumnType("DATETIME");

                    b.Property<DateTime?>("LastSyncTimeStamp")
                        .HasColumnName("last_sync")
                        .HasColumnType("DATETIME");

                    // IsRequired makes serial_number NOT NULL. Value-type properties such as
                    // device or sync_completed are non-nullable already because their CLR types
                    // are.
                    b.Property<string>("SerialNumber")
                        .IsRequired()
                        .HasColumnName("serial_number");

                    b.Property<bool>("SyncCompleted")
                        .HasColumnName("sync_completed");

                    b.HasKey("Id");

                    b.ToTable("device");
                });

            // Each row holds one indexed item for a device, identified by DataId and Index. The
            // value can sit in any of four nullable columns: bytes, float, int or string. The
            // model does not require that exactly one of them is filled.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseDeviceAdditionalData", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id");

                    // The column here is additional_data_id, whereas the otherwise identical
                    // device_data table names its column data_id.
                    b.Property<int>("DataId")
                        .HasColumnName("additional_data_id");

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

                    // An index on device_id speeds up loading a device's rows and backs the
                    // foreign key declared near the end of the method.
                    b.HasIndex("DeviceId");

                    b.ToTable("device_additional_data");
                });

            // Same shape as the additional data table, including the four typed value columns and
            // the index on device_id.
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

            // The primary key is the string name, so the table holds at most one material library
            // per name. The library itself is stored as a byte array next to a version string.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseFactoryMaterialLibrary", b =>
                {
                    b.Property<string>("Name")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("name");

                    b.Property<byte[]>("MaterialLibraryData")
                        .HasColumnName("material_library");

                    b.Property<string>("VersionString")
                        .HasColumnName("version");

                    b.HasKey("Name");

                    b.ToTable("factory_material_libraries");
                });

            // A reading belongs to one device through device_id. It carries two non-nullable
            // DATETIME columns: device_time_stamp and time_stamp.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseReading", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id");

                    b.Property<long>("DeviceId")
                        .HasColumnName("device_id");

                    b.Property<int>("DeviceNumber")
                        .HasColumnName("device_number");

                    b.Property<DateTime>("DeviceTimeStamp")
                        .HasColumnName("device_time_stamp")
                        .HasColumnType("DATETIME");

                    // flags, source and type are stored as plain integers. Their meaning is not
                    // constrained at this level.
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

                    b.HasIndex("DeviceId");

                    b.ToTable("reading");
                });

            // Like reading_data, but with an extra nullable changed_time_stamp column.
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

            // Per-reading counterpart of device_data, keyed to the reading through reading_id and
            // indexed on it.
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

            // This is the entity changed by this migration, and OrderId is the property that Up
            // adds. Here the string values map to value_text and original_value_text rather than
            // value_string as in the other tables. Anyone writing raw SQL against this table must
            // use those names.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseReadingUserData", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id");

                    b.Property<DateTime?>("ChangedTimeStamp")
                        .HasColumnName("changed_time_stamp")
                        .HasColumnType("DATETIME");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("name");

                    // In the model, OrderId is a non-nullable int with no default configured. The
                    // default of 0 exists only in the Up operation, to fill rows that predate the
                    // column.
                    b.Property<int>("OrderId")
                        .HasColumnName("order_id");

                    // Each current value column has an original_* twin with the same type. This
                    // lets a row keep both the value before a change and the value after it, with
                    // changed_time_stamp and user_changed alongside.
                    b.Property<byte[]>("OriginalValueBytes")
                        .HasColumnName("original_value_bytes");

                    b.Property<float?>("OriginalValueFloat")
                        .HasColumnName("original_value_float");

                    b.Property<int?>("OriginalValueInt")
                        .HasColumnName("original_value_int");

                    b.Property<string>("OriginalValueString")
                        .HasColumnName("original_value_text");

                    b.Property<long>("ReadingId")
                        .HasColumnName("reading_id");

                    // user_added is an integer column and is not nullable, while user_changed is a
                    // nullable string.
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

                    b.Property<string>("ValueString")
                        .HasColumnName("value_text");

                    b.HasKey("Id");

                    b.HasIndex("ReadingId");

                    b.ToTable("reading_user_data");
                });

            // A result hangs off a reading. Its name and value are required, while error, maximum,
            // minimum and sigma are nullable. unit is a required integer.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseResult", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id");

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

                    b.Property<float>("Value")
                        .HasColumnName("value");

                    b.HasKey("Id");

                    b.HasIndex("ReadingId");

                    b.ToTable("result");
                });

            // Result data repeats the typed value layout one level deeper, keyed to a result
            // instead of a reading.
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

            // User settings stand alone. There is no foreign key or index, the settings payload is
            // a byte array, and name and type are both nullable.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseUserSettings", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id");

                    b.Property<string>("Name")
                        .HasColumnName("name");

                    b.Property<byte[]>("Settings")
                        .HasColumnName("settings");

                    b.Property<string>("Type")
                        .HasColumnName("type");

                    b.HasKey("Id");

                    b.ToTable("user_settings");
                });

            // Relationships are configured in a second pass, after all entities exist. Each
            // HasOne/WithMany pair names the navigation on both ends, and each uses cascade
            // delete.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseDeviceAdditionalData", b =>
                {
                    b.HasOne("Lanrilio.Elemental.Database.DatabaseDevice", "Device")
                        .WithMany("DeviceAdditionalData")
                        .HasForeignKey("DeviceId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Removing a device row also deletes its device_data rows, as it does for
            // device_additional_data above.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseDeviceData", b =>
                {
                    b.HasOne("Lanrilio.Elemental.Database.DatabaseDevice", "Device")
                        .WithMany("DeviceData")
                        .HasForeignKey("DeviceId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Readings cascade from devices as well. Deleting one device therefore removes its
            // readings, and through the rules below everything attached to those readings.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseReading", b =>
                {
                    b.HasOne("Lanrilio.Elemental.Database.DatabaseDevice", "Device")
                        .WithMany("Readings")
                        .HasForeignKey("DeviceId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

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

            // User data, including the new order_id values, is deleted together with its reading.
            // No ordering survives the removal of the reading.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseReadingUserData", b =>
                {
                    b.HasOne("Lanrilio.Elemental.Database.DatabaseReading", "Reading")
                        .WithMany("UserData")
                        .HasForeignKey("ReadingId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Results cascade from readings. Result data then cascades from results, which makes
            // device, reading, result and result data a four-level delete chain.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseResult", b =>
                {
                    b.HasOne("Lanrilio.Elemental.Database.DatabaseReading", "Reading")
                        .WithMany("Results")
                        .HasForeignKey("ReadingId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Last link of the chain. Deleting a result removes its result_data rows, so a single
            // device delete can reach rows in every table here except factory_material_libraries
            // and user_settings.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseResultData", b =>
                {
                    b.HasOne("Lanrilio.Elemental.Database.DatabaseResult", "Result")
                        .WithMany("Data")
                        .HasForeignKey("ResultId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
#pragma warning restore 612, 618
        }
    }
}
