/*
 * Part of an Entity Framework Core migration for the SQL Server context: Up creates two tables
 * that attach child rows to parent tables, and Down drops them. Each table has a Guid Id primary
 * key and a two-column alternate key, and its foreign keys cascade deletes from the parent rows.
 * The parent tables named in the foreign keys must already exist when Up runs.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using AlraLio.Providers.EfCore.SqlServer.Context;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    [DbContext(typeof(SqlServerAlraLioDbContext))]
    [ExcludeFromCodeCoverage]
    [Migration("20191004141318_Initial")]
    public partial class Initial : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Only ControlSelector and Text accept null; every other column is required.
            migrationBuilder.CreateTable(
                name: "Activities_WinForms_Actions",
                columns: table => new
                {
                    WinFormsScriptActivityId = table.Column<Guid>(nullable: false),
                    ActionType = table.Column<int>(nullable: false),
                    SortKey = table.Column<int>(nullable: false),
                    ControlSelector = table.Column<string>(nullable: true),
                    Text = table.Column<string>(nullable: true),
                    Id = table.Column<Guid>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Activities_WinForms_Actions", x => x.Id);
                    // This alternate key makes each SortKey unique within one script activity, so
                    // a second action with the same activity and SortKey 1 is rejected.
                    table.UniqueConstraint("AK_Activities_WinForms_Actions_WinFormsScriptActivityId_SortKey", x => new { x.WinFormsScriptActivityId, x.SortKey });
                    // Deleting a row in Activities_Activities also deletes all of its actions.
                    table.ForeignKey(
                        name: "FK_Activities_WinForms_Actions_Activities_Activities_WinFormsScriptActivityId",
                        column: x => x.WinFormsScriptActivityId,
                        principalTable: "Activities_Activities",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "Schedules_Environments",
                columns: table => new
                {
                    ScheduleId = table.Column<Guid>(nullable: false),
                    EnvironmentId = table.Column<Guid>(nullable: false),
                    Id = table.Column<Guid>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Schedules_Environments", x => x.Id);
                    // A schedule can link to many environments, but to any given environment only
                    // once.
                    table.UniqueConstraint("AK_Schedules_Environments_ScheduleId_EnvironmentId", x => new { x.ScheduleId, x.EnvironmentId });
                    // Deleting an environment removes its link rows here.
                    table.ForeignKey(
                        name: "FK_Schedules_Environments_Environments_Environments_EnvironmentId",
                        column: x => x.EnvironmentId,
                        principalTable: "Environments_Environments",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a schedule likewise removes its link rows, so either parent's
                    // deletion cleans up this table.
                    table.ForeignKey(
                        name: "FK_Schedules_Environments_Schedules_Schedules_ScheduleId",
                        column: x => x.ScheduleId,
                        principalTable: "Schedules_Schedules",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });
        }

        /// <summary>
        /// Down reverses Up. Dropping each table also drops its keys and foreign keys, and the
        /// parent tables are left untouched.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "Activities_WinForms_Actions");

            migrationBuilder.DropTable(
                name: "Schedules_Environments");
        }
    }
}
