/*
 * Adds a required UserId link from each schedule request to a user, and removes it again on
 * rollback. Up creates the column, then its unique index, then the foreign key, and Down undoes
 * these steps in reverse order.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    public partial class Schedule_Request_Add_User : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so rows already in the table take the default value 0.
            migrationBuilder.AddColumn<long>(
                name: "UserId",
                table: "Playback_ScheduleRequests",
                nullable: false,
                defaultValue: 0L);

            // Because the index is unique, each user can have at most one schedule request row.
            migrationBuilder.CreateIndex(
                name: "IX_Playback_ScheduleRequests_UserId",
                table: "Playback_ScheduleRequests",
                column: "UserId",
                unique: true);

            // Cascade means deleting a user row also deletes that user's schedule request.
            migrationBuilder.AddForeignKey(
                name: "FK_Playback_ScheduleRequests_Identity_Users_UserId",
                table: "Playback_ScheduleRequests",
                column: "UserId",
                principalTable: "Identity_Users",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The key and the index both depend on the column, so they are dropped before it.
            migrationBuilder.DropForeignKey(
                name: "FK_Playback_ScheduleRequests_Identity_Users_UserId",
                table: "Playback_ScheduleRequests");

            migrationBuilder.DropIndex(
                name: "IX_Playback_ScheduleRequests_UserId",
                table: "Playback_ScheduleRequests");

            migrationBuilder.DropColumn(
                name: "UserId",
                table: "Playback_ScheduleRequests");
        }
    }
}
