/*
 * Entity Framework Core migration that adds a device_additional_data table of typed values tied to
 * device rows. Up creates the table, its keys and a device_id index; Down drops it on rollback.
 */
using Lanrilio.Elemental.Database;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Lanrilio.Elemental.Database.Migrations
{
    public partial class AdditionalDeviceData : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each row can hold an int, string, float or byte array value, all nullable, plus a
            // required index and additional_data_id; id autoincrements under SQLite.
            migrationBuilder.CreateTable(
                name: "device_additional_data",
                columns: table => new
                {
                    id = table.Column<long>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    value_int = table.Column<int>(nullable: true),
                    value_string = table.Column<string>(nullable: true),
                    value_float = table.Column<float>(nullable: true),
                    value_bytes = table.Column<byte[]>(nullable: true),
                    index = table.Column<int>(nullable: false),
                    device_id = table.Column<long>(nullable: false),
                    additional_data_id = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_device_additional_data", x => x.id);
                    // With Cascade, deleting a device row also deletes its rows here.
                    table.ForeignKey(
                        name: "FK_device_additional_data_device_device_id",
                        column: x => x.device_id,
                        principalTable: "device",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Lets a device's rows be found without scanning the whole table.
            migrationBuilder.CreateIndex(
                name: "IX_device_additional_data_device_id",
                table: "device_additional_data",
                column: "device_id");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its index and keys, so Down needs no separate steps.
            migrationBuilder.DropTable(
                name: "device_additional_data");
        }
    }
}
