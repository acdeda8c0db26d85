/*
 * Extends the SQLite database schema by one non-nullable integer column, entry_type, on the
 * reading_user_data table, and can remove it again. Up adds the column, Down drops it, and
 * BuildTargetModel describes every entity, column, key, index and relationship as they stand once
 * Up has run. Entity Framework Core finds the class through its attributes. These bind it to
 * SqLiteDatabaseContext and give it the identifier stored in the migrations history table, and
 * migrations are applied in order of those identifiers. Up and Down must stay mirror images so
 * that rolling back returns the table to its earlier shape.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Lanrilio.Elemental.Database.Migrations
{
    /// <summary>
    /// Adds the entry type column to the reading user data table.
    /// </summary>
    /// <seealso cref="Microsoft.EntityFrameworkCore.Migrations.Migration" />
    [DbContext(typeof(Lanrilio.Elemental.Database.SqLiteDatabase.SqLiteDatabaseContext))]
    [Migration("20220214150212_UserDataEntryTypes")]
    public class UserDataEntryTypes : Migration
    {
        /// <summary>
        /// Ups the specified migration builder.
        /// </summary>
        /// <param name="migrationBuilder">The migration builder.</param>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the new column is NOT NULL, rows already in reading_user_data need a value
            // the moment the column appears. The default of 2000 is what every existing row
            // receives. Changing this number only affects databases that have not yet run this
            // migration; databases already upgraded keep the value they got.
            migrationBuilder.AddColumn<int>(
                name: "entry_type",
                table: "reading_user_data",
                nullable: false,
                defaultValue: 2000);
        }

        /// <summary>
        /// Downs the specified migration builder.
        /// </summary>
        /// <param name="migrationBuilder">The migration builder.</param>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverses Up by removing entry_type, so any values stored in it are lost. If the
            // migration is applied again, every row gets the default from Up once more rather than
            // its earlier value.
            migrationBuilder.DropColumn(
                name: "entry_type",
                table: "reading_user_data");
        }

        /// <summary>
        /// Builds the target model.
        /// </summary>
        /// <param name="modelBuilder">The model builder.</param>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Records a product version annotation on the target model; it adds no table or
            // column.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.6-servicing-10079");

            // Entities are named by string rather than by CLR type, so this description stays
            // fixed whatever shape the entity classes take afterwards. The device table holds one
            // row per device together with its sync bookkeeping columns.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseDevice", b =>
                {
                    // ValueGeneratedOnAdd on a long key lets the database assign id on insert, so
                    // new devices are added with Id left at zero and receive their real id when
                    // saved.
                    b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("id");

                    // The DeviceType property is stored in a column called device, not
                    // device_type, so hand-written SQL must use that name.
                    b.Property<int>("DeviceType")
                        .HasColumnName("device");

                    // FirstSyncReadingId and LastSyncReadingId hold reading ids, but no
                    // relationship is declared for them further down. The model therefore does not
                    // tie them to the reading table, and deleting a reading leaves them unchanged.
                    b.Property<long?>("FirstSyncReadingId")
                        .HasColumnName("first_reading_id");

                    b.Property<long?>("LastSyncReadingId")
                        .HasColumnName("last_reading_id");

                    // DateTime properties get the DATETIME column type explicitly; nullable ones
                    // such as this stay NULL until a value is stored.
                    b.Property<DateTime?>("LastSyncReadingTimeStamp")
                        .HasColumnType("DATETIME")
                        .HasColumnName("last_time_stamp");

                    b.Property<DateTime?>("LastSyncTimeStamp")
                        .HasColumnType("DATETIME")
                        .HasColumnName("last_sync");

                    // IsRequired makes serial_number NOT NULL, while string columns in this model
                    // without IsRequired accept NULL.
                    b.Property<string>("SerialNumber")
                        .IsRequired()
                        .HasColumnName("serial_number");

                    b.Property<bool>("SyncCompleted")
                        .HasColumnName("sync_completed");

                    b.HasKey("Id");

                    b.ToTable("device");
                });

            // Device additional data is a key/value table. Each row belongs to one device through
            // DeviceId, is labelled by DataId and Index, and carries its value in the value
            // columns below.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseDeviceAdditionalData", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id");

                    // DataId is stored as additional_data_id here but as data_id in every other
                    // value table, so SQL shared between these tables cannot assume one column
                    // name.
                    b.Property<int>("DataId")
                        .HasColumnName("additional_data_id");

                    b.Property<long>("DeviceId")
                        .HasColumnName("device_id");

                    b.Property<int>("Index")
                        .HasColumnName("index");

                    // The four value columns are all nullable, and the model does not enforce
                    // which one is filled, so a row may have any number of them set, including
                    // none.
                    b.Property<byte[]>("ValueBytes")
                        .HasColumnName("value_bytes");

                    b.Property<float?>("ValueFloat")
                        .HasColumnName("value_float");

                    b.Property<int?>("ValueInt")
                        .HasColumnName("value_int");

                    b.Property<string>("ValueString")
                        .HasColumnName("value_string");

                    b.HasKey("Id");

                    // The index on DeviceId serves loading all rows of one device and the cascade
                    // deletes declared at the end of this method.
                    b.HasIndex("DeviceId");

                    b.ToTable("device_additional_data");
                });

            // device_data matches device_additional_data column for column, apart from the name of
            // the DataId column. It links to a device the same way, reached through the DeviceData
            // collection instead of DeviceAdditionalData.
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

            // factory_material_libraries uses the name string as its primary key, so two libraries
            // cannot share a name. MaterialLibraryData is stored as bytes and VersionString as
            // text.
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

            // Each reading belongs to one device through DeviceId and has two timestamps. Both are
            // non-nullable DateTime values, so every reading row must carry both.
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
                        .HasColumnType("DATETIME")
                        .HasColumnName("device_time_stamp");

                    // Flags, Source and Type are stored as plain integers, and the model places no
                    // range or check on them.
                    b.Property<int>("Flags")
                        .HasColumnName("flags");

                    b.Property<int>("Source")
                        .HasColumnName("source");

                    b.Property<DateTime>("TimeStamp")
                        .HasColumnType("DATETIME")
                        .HasColumnName("time_stamp");

                    b.Property<int>("Type")
                        .HasColumnName("type");

                    b.HasKey("Id");

                    b.HasIndex("DeviceId");

                    b.ToTable("reading");
                });

            // reading_additional_data repeats the key/value layout of the device tables but
            // belongs to a reading. It adds a nullable changed_time_stamp.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseReadingAdditionalData", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id");

                    b.Property<DateTime?>("ChangedTimeStamp")
                        .HasColumnType("DATETIME")
                        .HasColumnName("changed_time_stamp");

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

            // reading_user_data is the table this migration changes, and its description here
            // already includes EntryType, matching the column added by Up.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseReadingUserData", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id");

                    b.Property<DateTime?>("ChangedTimeStamp")
                        .HasColumnType("DATETIME")
                        .HasColumnName("changed_time_stamp");

                    // EntryType is an int rather than int?, so the column is NOT NULL, in line
                    // with nullable: false in Up. The model sets no default for it, so rows saved
                    // through the context carry whatever EntryType the entity holds, 0 unless
                    // assigned; the 2000 from Up reaches only rows that existed before the
                    // migration.
                    b.Property<int>("EntryType")
                        .HasColumnName("entry_type");

                    // Name is required, so inserting user data without a name fails at the
                    // database.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("name");

                    b.Property<int>("OrderId")
                        .HasColumnName("order_id");

                    // Each user data row keeps an original value beside its current value, each
                    // spread over bytes, float, int and text columns. This lets an edited entry
                    // still show what it held before.
                    b.Property<byte[]>("OriginalValueBytes")
                        .HasColumnName("original_value_bytes");

                    b.Property<float?>("OriginalValueFloat")
                        .HasColumnName("original_value_float");

                    b.Property<int?>("OriginalValueInt")
                        .HasColumnName("original_value_int");

                    // String values here go to original_value_text and value_text, not
                    // value_string as in the other value tables.
                    b.Property<string>("OriginalValueString")
                        .HasColumnName("original_value_text");

                    b.Property<long>("ReadingId")
                        .HasColumnName("reading_id");

                    // UserAdded is a non-nullable int while UserChanged is a nullable string, and
                    // neither is linked to another table.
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

            // A result belongs to one reading. Name, Value and Unit must be present, while Error,
            // Maximum, Minimum and Sigma may be NULL.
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

            // result_data belongs to a result through ResultId and uses the same key/value layout
            // as the other data tables.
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

            // user_settings stands alone: no relationship is declared for it, no column is
            // required apart from id, and Settings is stored as bytes with Name and Type as text.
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

            // From here the method revisits entities already described and adds their
            // relationships. Calling Entity with an existing name configures that same entity type
            // rather than creating a new one.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseDeviceAdditionalData", b =>
                {
                    // Each additional data row points at one device and is reachable from it
                    // through DeviceAdditionalData. Cascade delete removes these rows when their
                    // device is deleted.
                    b.HasOne("Lanrilio.Elemental.Database.DatabaseDevice", "Device")
                        .WithMany("DeviceAdditionalData")
                        .HasForeignKey("DeviceId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseDeviceData", b =>
                {
                    // device_data follows the same rule, so deleting a device clears both of its
                    // value tables.
                    b.HasOne("Lanrilio.Elemental.Database.DatabaseDevice", "Device")
                        .WithMany("DeviceData")
                        .HasForeignKey("DeviceId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Cascades chain. Deleting a device deletes its readings, each reading deletes its
            // data, additional data, user data and results, and each result deletes its result
            // data. For example, a device with 2 readings of 3 results each removes 1 device, 2
            // readings and 6 results, plus every data row beneath them, in one delete.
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

            // User data is removed with its reading, so the original and changed values kept for
            // that reading go too.
            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseReadingUserData", b =>
                {
                    b.HasOne("Lanrilio.Elemental.Database.DatabaseReading", "Reading")
                        .WithMany("UserData")
                        .HasForeignKey("ReadingId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Lanrilio.Elemental.Database.DatabaseResult", b =>
                {
                    b.HasOne("Lanrilio.Elemental.Database.DatabaseReading", "Reading")
                        .WithMany("Results")
                        .HasForeignKey("ReadingId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // result_data sits at the deepest level of the chain (device, reading, result), so it
            // is the last table reached when a device or reading is deleted.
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
