/*
 * Schema migration that, on upgrade, copies each device's data value with data_id 1017 into
 * reading_data once per reading of that device, tagged with index -1; on downgrade it removes
 * every reading_data row with that data_id.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Lanrilio.Elemental.Database.Migrations
{
    public partial class AddCpuVersion : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The join yields one row per reading of each matching device, so a device without
            // readings contributes nothing.
            migrationBuilder.Sql(@"INSERT INTO reading_data ('reading_id', 'data_id', 'value_string', 'index') 
                                    SELECT reading.id, device_data.data_id, device_data.value_string, '-1'
                                    FROM device_data, reading, device
                                    WHERE device_data.data_id = '1017'
                                    AND device_data.device_id = device.id
                                    AND reading.device_id = device.id;");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.Sql(@"DELETE FROM reading_data WHERE data_id ='1017';");
        }
    }
}
