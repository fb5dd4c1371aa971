/*
 * Widens the Agents_Instances IpAddress column from 15 to 64 characters and can narrow it back,
 * matching the 64-character limit in this migration's target model.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    public partial class Increase_AgentInstance_IpAddress_Length : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column stays non-nullable, so the change only affects its maximum length.
            migrationBuilder.AlterColumn<string>(
                name: "IpAddress",
                table: "Agents_Instances",
                maxLength: 64,
                nullable: false,
                oldClrType: typeof(string),
                oldMaxLength: 15);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // SQL Server rejects narrowing to 15 if any stored address is longer than 15
            // characters.
            migrationBuilder.AlterColumn<string>(
                name: "IpAddress",
                table: "Agents_Instances",
                maxLength: 15,
                nullable: false,
                oldClrType: typeof(string),
                oldMaxLength: 64);
        }
    }
}
