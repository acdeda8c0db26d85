/*
 * Defines the first schema migration for the SQLite store. Up creates ten tables, seven foreign
 * keys and one index per foreign-key column; Down drops every table again; BuildTargetModel
 * records the entity model that this schema matches. Data hangs off two roots. A device row owns
 * device_data and reading rows. Each reading owns data, additional data, user data and result
 * rows, and each result owns result_data rows. factory_material_libraries and user_settings stand
 * alone with no relations. Up must create parents before children and Down must drop children
 * before parents, because each foreign key names a table that has to exist at that moment.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Lanrilio.Elemental.Database.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to the SQLite context type, so the migration
    /// tooling applies it only to that context. The Migration attribute supplies the identifier
    /// that EF records in its history table once Up has run, and that identifier also sets this
    /// migration's place in the order.
    /// </summary>
    [DbContext(typeof(SqLiteDatabase.SqLiteDatabaseContext))]
    [Migration("20190123114409_InitialCreate")]
    public class InitialCreate : Migration
    {
        /// <summary>
        /// Builds the whole schema from an empty database. Tables come in dependency order: first
        /// the three tables with no foreign keys, then device_data and reading, which point at
        /// device, then the four tables pointing at reading, and result_data last because it points
        /// at result. The indexes follow once every table exists.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // device is the root of the device tree. Its id is an INTEGER primary key with SQLite
            // AUTOINCREMENT, so a deleted device's id is never handed out again. Nothing here
            // makes serial_number unique, so two rows may share one.
            migrationBuilder.CreateTable(
                name: "device",
                columns: table => new
                {
                    id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    device = table.Column<int>(nullable: false),
                    serial_number = table.Column<string>(nullable: false),
                    first_reading_id = table.Column<long>(nullable: true),
                    last_reading_id = table.Column<long>(nullable: true),
                    last_time_stamp = table.Column<DateTime>(type: "DATETIME", nullable: true),
                    last_sync = table.Column<DateTime>(type: "DATETIME", nullable: true),
                    sync_completed = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    // Only a primary key is declared. first_reading_id and last_reading_id are
                    // plain nullable longs with no foreign key, so the database does not check
                    // that they name an existing reading, and they keep their value if that
                    // reading is deleted.
                    table.PrimaryKey("PK_device", x => x.id);
                });

            // factory_material_libraries is keyed by its name text rather than a generated number.
            // version and the material_library blob may both be null.
            migrationBuilder.CreateTable(
                name: "factory_material_libraries",
                columns: table => new
                {
                    name = table.Column<string>(nullable: false),
                    version = table.Column<string>(nullable: true),
                    material_library = table.Column<byte[]>(nullable: true)
                },
                constraints: table =>
                {
                    // Keying on name makes the text itself the row's identity. A second insert
                    // with an existing name fails on this constraint instead of adding a row, and
                    // renaming a row means changing its key.
                    table.PrimaryKey("PK_factory_material_libraries", x => x.name);
                });

            // user_settings holds a settings blob with optional name and type text. Every column
            // except id accepts null and none is unique, so several rows may carry the same name
            // and type.
            migrationBuilder.CreateTable(
                name: "user_settings",
                columns: table => new
                {
                    id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    name = table.Column<string>(nullable: true),
                    type = table.Column<string>(nullable: true),
                    settings = table.Column<byte[]>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_user_settings", x => x.id);
                });

            // device_data uses a value shape shared with reading_data, reading_additional_data and
            // result_data: nullable int, string, float and byte-array value columns beside a
            // required index and data_id. The schema does not require exactly one value column to
            // be filled, so a row with all four null is accepted.
            migrationBuilder.CreateTable(
                name: "device_data",
                columns: table => new
                {
                    value_int = table.Column<int>(nullable: true),
                    value_string = table.Column<string>(nullable: true),
                    value_float = table.Column<float>(nullable: true),
                    value_bytes = table.Column<byte[]>(nullable: true),
                    index = table.Column<int>(nullable: false),
                    id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    device_id = table.Column<long>(nullable: false),
                    data_id = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_device_data", x => x.id);
                    // The key is declared with cascade delete, so deleting a device also deletes
                    // its device_data rows.
                    table.ForeignKey(
                        name: "FK_device_data_device_device_id",
                        column: x => x.device_id,
                        principalTable: "device",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Each reading belongs to a device through device_id. It carries two required DATETIME
            // columns, time_stamp and device_time_stamp, plus required int columns type, source,
            // flags and device_number, whose ranges the schema leaves open.
            migrationBuilder.CreateTable(
                name: "reading",
                columns: table => new
                {
                    id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    device_id = table.Column<long>(nullable: false),
                    time_stamp = table.Column<DateTime>(type: "DATETIME", nullable: false),
                    type = table.Column<int>(nullable: false),
                    source = table.Column<int>(nullable: false),
                    flags = table.Column<int>(nullable: false),
                    device_time_stamp = table.Column<DateTime>(type: "DATETIME", nullable: false),
                    device_number = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_reading", x => x.id);
                    // Cascading from device means a device delete removes its readings. Those
                    // deletes cascade into every table that references reading, and from result
                    // into result_data, so one device delete clears the whole tree beneath it.
                    table.ForeignKey(
                        name: "FK_reading_device_device_id",
                        column: x => x.device_id,
                        principalTable: "device",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // reading_additional_data has the shared value shape plus a nullable
            // changed_time_stamp. Only this table and reading_user_data have that column.
            migrationBuilder.CreateTable(
                name: "reading_additional_data",
                columns: table => new
                {
                    value_int = table.Column<int>(nullable: true),
                    value_string = table.Column<string>(nullable: true),
                    value_float = table.Column<float>(nullable: true),
                    value_bytes = table.Column<byte[]>(nullable: true),
                    index = table.Column<int>(nullable: false),
                    id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    data_id = table.Column<int>(nullable: false),
                    changed_time_stamp = table.Column<DateTime>(type: "DATETIME", nullable: true),
                    reading_id = table.Column<long>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_reading_additional_data", x => x.id);
                    // Cascade from reading: deleting a reading deletes its additional-data rows.
                    table.ForeignKey(
                        name: "FK_reading_additional_data_reading_reading_id",
                        column: x => x.reading_id,
                        principalTable: "reading",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // reading_data has the shared value shape tied to a reading, without the change
            // timestamp that reading_additional_data adds.
            migrationBuilder.CreateTable(
                name: "reading_data",
                columns: table => new
                {
                    value_int = table.Column<int>(nullable: true),
                    value_string = table.Column<string>(nullable: true),
                    value_float = table.Column<float>(nullable: true),
                    value_bytes = table.Column<byte[]>(nullable: true),
                    index = table.Column<int>(nullable: false),
                    id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    reading_id = table.Column<long>(nullable: false),
                    data_id = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_reading_data", x => x.id);
                    table.ForeignKey(
                        name: "FK_reading_data_reading_reading_id",
                        column: x => x.reading_id,
                        principalTable: "reading",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // reading_user_data gives each value type two columns, a value_ column and an
            // original_value_ column, all nullable. name and user_added are required and
            // user_changed is optional text. Its text columns are value_text and
            // original_value_text, not value_string as in the other value tables.
            migrationBuilder.CreateTable(
                name: "reading_user_data",
                columns: table => new
                {
                    id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    reading_id = table.Column<long>(nullable: false),
                    name = table.Column<string>(nullable: false),
                    user_added = table.Column<int>(nullable: false),
                    user_changed = table.Column<string>(nullable: true),
                    changed_time_stamp = table.Column<DateTime>(type: "DATETIME", nullable: true),
                    value_int = table.Column<int>(nullable: true),
                    original_value_int = table.Column<int>(nullable: true),
                    value_text = table.Column<string>(nullable: true),
                    original_value_text = table.Column<string>(nullable: true),
                    value_float = table.Column<float>(nullable: true),
                    original_value_float = table.Column<float>(nullable: true),
                    value_bytes = table.Column<byte[]>(nullable: true),
                    original_value_bytes = table.Column<byte[]>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_reading_user_data", x => x.id);
                    // User-data rows also cascade from reading, so a reading delete removes them
                    // along with its other child rows.
                    table.ForeignKey(
                        name: "FK_reading_user_data_reading_reading_id",
                        column: x => x.reading_id,
                        principalTable: "reading",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // result rows hang off a reading. name, value and unit are required, while error,
            // sigma, minimum and maximum may be null. value, error, minimum and maximum are
            // floats, and sigma and unit are ints.
            migrationBuilder.CreateTable(
                name: "result",
                columns: table => new
                {
                    id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    reading_id = table.Column<long>(nullable: false),
                    name = table.Column<string>(nullable: false),
                    value = table.Column<float>(nullable: false),
                    error = table.Column<float>(nullable: true),
                    sigma = table.Column<int>(nullable: true),
                    minimum = table.Column<float>(nullable: true),
                    maximum = table.Column<float>(nullable: true),
                    unit = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_result", x => x.id);
                    // Results cascade from reading, and result_data cascades from result. Deleting
                    // a reading therefore removes its results and then their data rows in one
                    // chain.
                    table.ForeignKey(
                        name: "FK_result_reading_reading_id",
                        column: x => x.reading_id,
                        principalTable: "reading",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // result_data repeats the shared value shape, but it is keyed to result_id rather than
            // to a reading.
            migrationBuilder.CreateTable(
                name: "result_data",
                columns: table => new
                {
                    value_int = table.Column<int>(nullable: true),
                    value_string = table.Column<string>(nullable: true),
                    value_float = table.Column<float>(nullable: true),
                    value_bytes = table.Column<byte[]>(nullable: true),
                    index = table.Column<int>(nullable: false),
                    id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    result_id = table.Column<long>(nullable: false),
                    data_id = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_result_data", x => x.id);
                    table.ForeignKey(
                        name: "FK_result_data_result_result_id",
                        column: x => x.result_id,
                        principalTable: "result",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Each foreign-key column gets its own non-unique index, seven in all. SQLite does not
            // index foreign-key columns by itself. Without these indexes, fetching children by
            // parent id and each cascading delete would scan the whole child table.
            migrationBuilder.CreateIndex(
                name: "IX_device_data_device_id",
                table: "device_data",
                column: "device_id");

            migrationBuilder.CreateIndex(
                name: "IX_reading_device_id",
                table: "reading",
                column: "device_id");

            migrationBuilder.CreateIndex(
                name: "IX_reading_additional_data_reading_id",
                table: "reading_additional_data",
                column: "reading_id");

            migrationBuilder.CreateIndex(
                name: "IX_reading_data_reading_id",
                table: "reading_data",
                column: "reading_id");

            migrationBuilder.CreateIndex(
                name: "IX_reading_user_data_reading_id",
                table: "reading_user_data",
                column: "reading_id");

            // IX_result_reading_id serves the reading-to-result step of the cascade, and
            // IX_result_data_result_id below serves the result-to-result_data step.
            migrationBuilder.CreateIndex(
                name: "IX_result_reading_id",
                table: "result",
                column: "reading_id");

            migrationBuilder.CreateIndex(
                name: "IX_result_data_result_id",
                table: "result_data",
                column: "result_id");
        }

        /// <summary>
        /// Reverses Up by dropping every table. The order is forced by the foreign keys: each child
        /// table goes before the table it references. Dropping a table in SQLite also drops its
        /// indexes, so no DropIndex calls are needed.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "device_data");

            // factory_material_libraries and user_settings have no relations, so their place in
            // this sequence does not matter.
            migrationBuilder.DropTable(
                name: "factory_material_libraries");

            migrationBuilder.DropTable(
                name: "reading_additional_data");

            migrationBuilder.DropTable(
                name: "reading_data");

            migrationBuilder.DropTable(
                name: "reading_user_data");

            migrationBuilder.DropTable(
                name: "result_data");

            migrationBuilder.DropTable(
                name: "user_settings");

            // result can go only now, because result_data, which references it, has already been
            // dropped.
            migrationBuilder.DropTable(
                name: "result");

            // reading is dropped only after all four tables that reference it:
            // reading_additional_data, reading_data, reading_user_data and result.
            migrationBuilder.DropTable(
                name: "reading");

            // device comes last because device_data and reading both point at it.
            migrationBuilder.DropTable(
                name: "device");
        }

        /// <summary>
        /// Describes, by CLR property names, the entity model that the database matches once Up has
        /// run. The migrations tooling reads this snapshot rather than the live entity classes, so
        /// the snapshot stays fixed when those classes change. Column names, types and nullability
        /// here mirror the calls in Up.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The product version annotation only records which EF Core release built this model;
            // it does not affect the schema.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.1.4-rtm-31024");

            // Entity types are named by string, with + marking types nested inside SqLiteDatabase.
            // The compiler therefore does not check these names against the entity classes.
            modelBuilder.Entity("Lanrilio.Elemental.Database.SqLiteDatabase+DatabaseDevice", b =>
                {
                    // ValueGeneratedOnAdd on Id matches the AUTOINCREMENT column: the database
                    // assigns the key when a row is inserted, not the caller.
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id");

                    // Several properties map to column names unlike their own: DeviceType to
                    // device, FirstSyncReadingId to first_reading_id, LastSyncReadingId to
                    // last_reading_id, LastSyncReadingTimeStamp to last_time_stamp and
                    // LastSyncTimeStamp to last_sync.
                    b.Property<int>("DeviceType")
                        .HasColumnName("device");

                    b.Property<long?>("FirstSyncReadingId")
                        .HasColumnName("first_reading_id");

                    b.Property<long?>("LastSyncReadingId")
                        .HasColumnName("last_reading_id");

                    // DateTime? here matches nullable: true in Up, and HasColumnType repeats the
                    // DATETIME type name given there.
                    b.Property<DateTime?>("LastSyncReadingTimeStamp")
                        .HasColumnName("last_time_stamp")
                        .HasColumnType("DATETIME");

                    b.Property<DateTime?>("LastSyncTimeStamp")
                        .HasColumnName("last_sync")
                        .HasColumnType("DATETIME");

                    // Strings are nullable in the CLR, so the NOT NULL on serial_number has to be
                    // stated with IsRequired. Non-nullable value types such as bool and int are
                    // required without it.
                    b.Property<string>("SerialNumber")
                        .IsRequired()
                        .HasColumnName("serial_number");

                    b.Property<bool>("SyncCompleted")
                        .HasColumnName("sync_completed");

                    b.HasKey("Id");

                    b.ToTable("device");
                });

            // After Id, properties are listed alphabetically rather than in Up's column order.
            // Each property maps to its column by name, so the order here has no effect on the
            // table.
            modelBuilder.Entity("Lanrilio.Elemental.Database.SqLiteDatabase+DatabaseDeviceData", b =>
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

                    // HasIndex on DeviceId is the model-side record of IX_device_data_device_id.
                    // The relationship itself is declared in a later Entity block for the same
                    // type.
                    b.HasIndex("DeviceId");

                    b.ToTable("device_data");
                });

            modelBuilder.Entity("Lanrilio.Elemental.Database.SqLiteDatabase+DatabaseFactoryMaterialLibrary", b =>
                {
                    b.Property<string>("Name")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("name");

                    // MaterialLibraryData and VersionString map to material_library and version,
                    // so here too the property names differ from the column names.
                    b.Property<byte[]>("MaterialLibraryData")
                        .HasColumnName("material_library");

                    b.Property<string>("VersionString")
                        .HasColumnName("version");

                    b.HasKey("Name");

                    b.ToTable("factory_material_libraries");
                });

            // DeviceTimeStamp and TimeStamp are non-nullable DateTime, matching the NOT NULL
            // DATETIME columns in Up.
            modelBuilder.Entity("Lanrilio.Elemental.Database.SqLiteDatabase+DatabaseReading", b =>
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

            modelBuilder.Entity("Lanrilio.Elemental.Database.SqLiteDatabase+DatabaseReadingAdditionalData", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("id");

                    // ChangedTimeStamp is the only nullable timestamp on this type; every other
                    // property mirrors DatabaseReadingData.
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

            modelBuilder.Entity("Lanrilio.Elemental.Database.SqLiteDatabase+DatabaseReadingData", b =>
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

            modelBuilder.Entity("Lanrilio.Elemental.Database.SqLiteDatabase+DatabaseReadingUserData", b =>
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

                    b.Property<byte[]>("OriginalValueBytes")
                        .HasColumnName("original_value_bytes");

                    b.Property<float?>("OriginalValueFloat")
                        .HasColumnName("original_value_float");

                    b.Property<int?>("OriginalValueInt")
                        .HasColumnName("original_value_int");

                    // OriginalValueString and ValueString keep the String naming used by the other
                    // value types, but in this table they map to original_value_text and
                    // value_text.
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

                    b.Property<string>("ValueString")
                        .HasColumnName("value_text");

                    b.HasKey("Id");

                    b.HasIndex("ReadingId");

                    b.ToTable("reading_user_data");
                });

            modelBuilder.Entity("Lanrilio.Elemental.Database.SqLiteDatabase+DatabaseResult", b =>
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

                    // Name is the only property on DatabaseResult marked IsRequired. Value and
                    // Unit are required because they are non-nullable value types, and the float?
                    // and int? properties map to the nullable columns.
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

            modelBuilder.Entity("Lanrilio.Elemental.Database.SqLiteDatabase+DatabaseResultData", b =>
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

            // DatabaseUserSettings has no IsRequired, so every column except the key accepts null,
            // matching Up.
            modelBuilder.Entity("Lanrilio.Elemental.Database.SqLiteDatabase+DatabaseUserSettings", b =>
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

            // Relationships come in a second set of Entity blocks, one per dependent type. Each
            // HasOne/WithMany pair names the navigation on both sides; here they are
            // DatabaseDeviceData.Device and DatabaseDevice.DeviceData.
            modelBuilder.Entity("Lanrilio.Elemental.Database.SqLiteDatabase+DatabaseDeviceData", b =>
                {
                    // DeleteBehavior.Cascade is the model-side twin of ReferentialAction.Cascade
                    // in Up. It also makes EF delete tracked children when a tracked parent is
                    // deleted.
                    b.HasOne("Lanrilio.Elemental.Database.SqLiteDatabase+DatabaseDevice", "Device")
                        .WithMany("DeviceData")
                        .HasForeignKey("DeviceId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Lanrilio.Elemental.Database.SqLiteDatabase+DatabaseReading", b =>
                {
                    // A device has two child collections, DeviceData and Readings, and both are
                    // keyed by DeviceId.
                    b.HasOne("Lanrilio.Elemental.Database.SqLiteDatabase+DatabaseDevice", "Device")
                        .WithMany("Readings")
                        .HasForeignKey("DeviceId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Lanrilio.Elemental.Database.SqLiteDatabase+DatabaseReadingAdditionalData", b =>
                {
                    // Reading has four child collections, AdditionalData, Data, UserData and
                    // Results, each keyed by ReadingId.
                    b.HasOne("Lanrilio.Elemental.Database.SqLiteDatabase+DatabaseReading", "Reading")
                        .WithMany("AdditionalData")
                        .HasForeignKey("ReadingId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Lanrilio.Elemental.Database.SqLiteDatabase+DatabaseReadingData", b =>
                {
                    b.HasOne("Lanrilio.Elemental.Database.SqLiteDatabase+DatabaseReading", "Reading")
                        .WithMany("Data")
                        .HasForeignKey("ReadingId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Lanrilio.Elemental.Database.SqLiteDatabase+DatabaseReadingUserData", b =>
                {
                    b.HasOne("Lanrilio.Elemental.Database.SqLiteDatabase+DatabaseReading", "Reading")
                        .WithMany("UserData")
                        .HasForeignKey("ReadingId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Lanrilio.Elemental.Database.SqLiteDatabase+DatabaseResult", b =>
                {
                    // Results sits under Reading and has its own Data collection below it, which
                    // puts result_data two levels below reading and three below device.
                    b.HasOne("Lanrilio.Elemental.Database.SqLiteDatabase+DatabaseReading", "Reading")
                        .WithMany("Results")
                        .HasForeignKey("ReadingId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("Lanrilio.Elemental.Database.SqLiteDatabase+DatabaseResultData", b =>
                {
                    // The navigation on DatabaseResult is also named Data, like the one on
                    // DatabaseReading, but it holds DatabaseResultData rows keyed by ResultId.
                    b.HasOne("Lanrilio.Elemental.Database.SqLiteDatabase+DatabaseResult", "Result")
                        .WithMany("Data")
                        .HasForeignKey("ResultId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
        }
    }
}
