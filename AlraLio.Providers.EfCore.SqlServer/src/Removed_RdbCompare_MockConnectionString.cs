/*
 * Removes the Rdb_Compare_MockConnectionString column from Activities_Activities, the one table
 * that holds every activity subtype, and Down puts it back as a nullable string.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    public partial class Removed_RdbCompare_MockConnectionString : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "Rdb_Compare_MockConnectionString",
                table: "Activities_Activities");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows take NULL; values dropped by Up do not come back.
            migrationBuilder.AddColumn<string>(
                name: "Rdb_Compare_MockConnectionString",
                table: "Activities_Activities",
                nullable: true);
            
        }
    }
}
