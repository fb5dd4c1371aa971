/*
 * Ties each import history row to the activity it generated: Up adds a unique index on
 * GeneratedActivityId, then a cascading foreign key to the activity's Id, and Down removes both in
 * reverse order.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#pragma warning disable 1591

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    public partial class Added_ImportHistory_GeneratedActivity_Reference : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Unique, so each activity has at most one import history; creating it fails if
            // existing rows already share a GeneratedActivityId.
            migrationBuilder.CreateIndex(
                name: "IX_Import_ImportHistories_GeneratedActivityId",
                table: "Import_ImportHistories",
                column: "GeneratedActivityId",
                unique: true);

            // Fails if any row points at a missing activity id; deleting an activity then deletes
            // its import history row.
            migrationBuilder.AddForeignKey(
                name: "FK_Import_ImportHistories_Activities_Activities_GeneratedActivityId",
                table: "Import_ImportHistories",
                column: "GeneratedActivityId",
                principalTable: "Activities_Activities",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The key is dropped before the index, reversing the order of Up.
            migrationBuilder.DropForeignKey(
                name: "FK_Import_ImportHistories_Activities_Activities_GeneratedActivityId",
                table: "Import_ImportHistories");

            migrationBuilder.DropIndex(
                name: "IX_Import_ImportHistories_GeneratedActivityId",
                table: "Import_ImportHistories");
        }
    }
}
