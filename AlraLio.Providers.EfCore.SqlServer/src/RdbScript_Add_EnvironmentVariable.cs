/*
 * Adds, and on rollback removes, the two environment-variable columns that the Rdb.Script activity
 * type maps into the shared Activities_Activities table.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    public partial class RdbScript_Add_EnvironmentVariable : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable because every activity type shares this table, so rows of other types hold
            // no value here; 64 matches the model's max length.
            migrationBuilder.AddColumn<string>(
                name: "Rdb_Script_EnvironmentVariableName",
                table: "Activities_Activities",
                maxLength: 64,
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "Rdb_Script_UseEnvironmentVariable",
                table: "Activities_Activities",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping these columns discards any values already stored in them.
            migrationBuilder.DropColumn(
                name: "Rdb_Script_EnvironmentVariableName",
                table: "Activities_Activities");

            migrationBuilder.DropColumn(
                name: "Rdb_Script_UseEnvironmentVariable",
                table: "Activities_Activities");
        }
    }
}
