/*
 * Links execution requests to a new schedule-request table and adds a schedule-log table that
 * holds at most one outcome per schedule request. Up creates both tables and their indexes first.
 * It adds the foreign key from the existing Playback_ExecutionRequests table last, because that
 * key needs Playback_ScheduleRequests to exist. Down undoes these steps in reverse dependency
 * order.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    public partial class Add_ScheduleRequest_And_SchedulePlaybackLog : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing execution request rows stay valid without a schedule request,
            // and execution requests made outside a schedule can leave it empty.
            migrationBuilder.AddColumn<long>(
                name: "ScheduleRequestId",
                table: "Playback_ExecutionRequests",
                nullable: true);

            // The Id columns carry no identity annotation, so the database does not generate key
            // values. SchedulePlaybackLogId gets no foreign key here; the one-to-one link to the
            // log is kept from the log side through its unique ScheduleRequestId.
            migrationBuilder.CreateTable(
                name: "Playback_ScheduleRequests",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false),
                    ScheduleId = table.Column<long>(nullable: false),
                    SchedulePlaybackLogId = table.Column<long>(nullable: true),
                    UnavailableServers = table.Column<string>(nullable: true),
                    Status = table.Column<string>(maxLength: 30, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Playback_ScheduleRequests", x => x.Id);
                    // Deleting a schedule deletes its schedule request.
                    table.ForeignKey(
                        name: "FK_Playback_ScheduleRequests_Schedules_Schedules_ScheduleId",
                        column: x => x.ScheduleId,
                        principalTable: "Schedules_Schedules",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "Playback_ScheduleLogs",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false),
                    ScheduleId = table.Column<long>(nullable: false),
                    ScheduleRequestId = table.Column<long>(nullable: false),
                    Result = table.Column<string>(maxLength: 30, nullable: false),
                    StartedAt = table.Column<DateTime>(nullable: false),
                    FinishedAt = table.Column<DateTime>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Playback_ScheduleLogs", x => x.Id);
                    table.ForeignKey(
                        name: "FK_Playback_ScheduleLogs_Schedules_Schedules_ScheduleId",
                        column: x => x.ScheduleId,
                        principalTable: "Schedules_Schedules",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Restrict means a schedule request that still has a log row cannot be deleted
                    // on its own.
                    table.ForeignKey(
                        name: "FK_Playback_ScheduleLogs_Playback_ScheduleRequests_ScheduleRequestId",
                        column: x => x.ScheduleRequestId,
                        principalTable: "Playback_ScheduleRequests",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            migrationBuilder.CreateIndex(
                name: "IX_Playback_ExecutionRequests_ScheduleRequestId",
                table: "Playback_ExecutionRequests",
                column: "ScheduleRequestId");

            migrationBuilder.CreateIndex(
                name: "IX_Playback_ScheduleLogs_ScheduleId",
                table: "Playback_ScheduleLogs",
                column: "ScheduleId");

            // Unique, so each schedule request has at most one log row.
            migrationBuilder.CreateIndex(
                name: "IX_Playback_ScheduleLogs_ScheduleRequestId",
                table: "Playback_ScheduleLogs",
                column: "ScheduleRequestId",
                unique: true);

            // Unique, so a schedule has at most one schedule request row at any time.
            migrationBuilder.CreateIndex(
                name: "IX_Playback_ScheduleRequests_ScheduleId",
                table: "Playback_ScheduleRequests",
                column: "ScheduleId",
                unique: true);

            // With cascade, deleting a schedule request deletes its execution requests. A deleted
            // schedule therefore removes its request and, through it, that request's execution
            // requests.
            migrationBuilder.AddForeignKey(
                name: "FK_Playback_ExecutionRequests_Playback_ScheduleRequests_ScheduleRequestId",
                table: "Playback_ExecutionRequests",
                column: "ScheduleRequestId",
                principalTable: "Playback_ScheduleRequests",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This key is dropped first; otherwise it would still reference
            // Playback_ScheduleRequests and block dropping that table.
            migrationBuilder.DropForeignKey(
                name: "FK_Playback_ExecutionRequests_Playback_ScheduleRequests_ScheduleRequestId",
                table: "Playback_ExecutionRequests");

            // The log table goes before the request table because its Restrict key references
            // Playback_ScheduleRequests.
            migrationBuilder.DropTable(
                name: "Playback_ScheduleLogs");

            migrationBuilder.DropTable(
                name: "Playback_ScheduleRequests");

            // The index is dropped before its column, which cannot be dropped while an index still
            // uses it.
            migrationBuilder.DropIndex(
                name: "IX_Playback_ExecutionRequests_ScheduleRequestId",
                table: "Playback_ExecutionRequests");

            migrationBuilder.DropColumn(
                name: "ScheduleRequestId",
                table: "Playback_ExecutionRequests");
        }
    }
}
