/*
 * Entity Framework Core migration that drops the MachineName column from the
 * Environments_Environments table when applied and adds it back when rolled back.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using System.Diagnostics.CodeAnalysis;
using AlraLio.Providers.EfCore.SqlServer.Context;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    [ExcludeFromCodeCoverage]
    public partial class Remove_environment_server_name : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "MachineName",
                table: "Environments_Environments");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rows present at rollback get the default value, because the machine names dropped by
            // Up are not restored; the default also lets a non-null column be added to a table
            // that already has rows.
            migrationBuilder.AddColumn<string>(
                name: "MachineName",
                table: "Environments_Environments",
                maxLength: 64,
                nullable: false,
                defaultValue: "");
        }
    }
}
